"""Starts the SQL Server stand-in and the site with ./run.sh (or uses SITE_URL), from a fresh state."""
import os
import re
import shutil
import subprocess
import time
import html

import pytest
import requests

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
PORT = os.environ.get("PORT", "80")
SQL_PORT = os.environ.get("SQLSTUB_PORT", "1433")
SA_PASSWORD = os.environ.get("SQLSTUB_SA_PASSWORD", "Obtetro#2026")


def fresh_state():
    """A site as shipped: no Web.config, no part configs, no databases."""
    for path in [os.path.join(ROOT, "web", "Web.config"), os.path.join(ROOT, "005_ObtetroMain", "src", "Styles", "main.css")]:
        if os.path.exists(path):
            os.remove(path)
    for part in os.listdir(ROOT):
        cfg = os.path.join(ROOT, part, "src", "Obtetro.config")
        if part.startswith("00") and os.path.exists(cfg):
            os.remove(cfg)
    shutil.rmtree(os.path.join(ROOT, ".run", "sqldata"), ignore_errors=True)


def pytest_collection_modifyitems(items):
    """Tests marked fresh need a site that Main's wizard has not installed yet: they run first."""
    items.sort(key=lambda item: 0 if item.get_closest_marker("fresh") else 1)


def pytest_configure(config):
    config.addinivalue_line("markers", "fresh: needs the site before Main's install wizard ran")


@pytest.fixture(scope="session")
def base_url():
    if os.environ.get("SITE_URL"):
        yield os.environ["SITE_URL"].rstrip("/")
        return
    fresh_state()
    env = dict(os.environ, PORT=PORT, SQLSTUB_PORT=SQL_PORT, SQLSTUB_SA_PASSWORD=SA_PASSWORD)
    subprocess.run([os.path.join(ROOT, "run.sh")], check=True, env=env, cwd=ROOT)
    yield "http://127.0.0.1" + ("" if PORT == "80" else ":" + PORT)  # as a visitor types it
    subprocess.run([os.path.join(ROOT, "run.sh"), "stop"], env=env, cwd=ROOT)


def browser():
    """A requests session that reads pages as the UTF-8 the site sends."""
    s = requests.Session()
    s.hooks["response"].append(lambda r, *a, **k: setattr(r, "encoding", "utf-8"))
    return s


def form_fields(page):
    """The hidden fields and named inputs of a Web Forms page, as a browser would post them."""
    fields = {}
    for tag in re.findall(r"<input[^>]*>", page):
        name = re.search(r'name="([^"]*)"', tag)
        if not name:
            continue
        kind = re.search(r'type="([^"]*)"', tag)
        kind = kind.group(1).lower() if kind else "text"
        if kind in ("submit", "button", "image", "checkbox", "radio", "file"):
            continue
        value = re.search(r'value="([^"]*)"', tag)
        fields[html.unescape(name.group(1))] = html.unescape(value.group(1)) if value else ""
    return fields


def submit_name(page, text=None, suffix=None):
    """The name of the submit button with this text or whose name ends with suffix."""
    for tag in re.findall(r'<input[^>]*type="submit"[^>]*>', page):
        name = html.unescape(re.search(r'name="([^"]*)"', tag).group(1))
        value = re.search(r'value="([^"]*)"', tag)
        if (text and value and html.unescape(value.group(1)) == text) or (suffix and name.endswith(suffix)):
            return name, html.unescape(value.group(1)) if value else ""
    raise AssertionError("no submit button %r %r" % (text, suffix))


def post_form(session, url, page, values, button_suffix):
    data = form_fields(page)
    for key, value in values.items():
        match = [k for k in data if k == key or k.endswith("$" + key)]
        data[match[0] if match else key] = value
    name, label = submit_name(page, suffix=button_suffix)
    data[name] = label
    return session.post(url, data=data, timeout=300)


ADMIN_NAME = "admin"
ADMIN_PASSWORD = "Admin#2026"
DB_NAME = "ObtetroTest"
WIZARD = "/Main/Install/Default.aspx"


def wizard_step(s, url, page, values, agree=False):
    data = form_fields(page)
    for key, value in values.items():
        match = [k for k in data if k.endswith("$" + key)]
        data[match[0]] = value
    if agree:
        data["Step2_1$cboIsAgree"] = "on"
    name, label = submit_name(page, suffix="$btnSend")
    data[name] = label
    return s.post(url, data=data, timeout=600)


def run_wizard(base_url, sql_password=SA_PASSWORD, stop_at=None, database=DB_NAME, admin_repeat=ADMIN_PASSWORD):
    """Main's install wizard as a new user fills it in; returns the session and the last page."""
    s = browser()
    url = base_url + WIZARD
    r = s.get(url, timeout=300)
    r = wizard_step(s, url, r.text, {})
    r = wizard_step(s, url, r.text, {}, agree=True)
    r = wizard_step(s, url, r.text, {})
    if stop_at == 4:
        return s, r
    r = wizard_step(s, url, r.text, {"txtSqlIP": "127.0.0.1," + SQL_PORT, "txtDataBase": database,
                                     "txtSqlUser": "sa", "txtSqlPass": sql_password})
    if stop_at == 5:
        return s, r
    r = wizard_step(s, url, r.text, {"txtUserName": ADMIN_NAME, "txtPassWord": ADMIN_PASSWORD,
                                     "txtRePass": admin_repeat})
    return s, r


@pytest.fixture(scope="session")
def installed(base_url):
    """The site after Main's wizard ran through step 6."""
    if not os.path.exists(os.path.join(ROOT, "web", "Web.config")):
        s, r = run_wizard(base_url)
        assert "安装完成" in r.text, r.text[-3000:]
        # Mono restarts the application when Web.config appears (at times twice); a request
        # caught in a restart may never be answered, or answered empty, so wait until the
        # sign-in page answers whole three times in a row.
        answered = 0
        for _ in range(30):
            try:
                r = browser().get(base_url + "/Main/MiniDefault.aspx", timeout=20)
                answered = answered + 1 if "txtUserName" in r.text else 0
            except requests.exceptions.RequestException:
                answered = 0
            if answered == 3:
                break
            time.sleep(1)
    return base_url


def encrypt(text):
    """The app's own SecurityHelper.SEncryptString, called in the built assembly under Mono."""
    out = subprocess.run(["csharp", "-r:" + os.path.join(ROOT, "web", "bin", "Obtetro.dll"), "-e",
                          'print(Obtetro.AppPack.HelperCode.SecurityHelper.SEncryptString("%s"));' % text],
                         check=True, capture_output=True, text=True)
    return out.stdout.strip()


@pytest.fixture(scope="session")
def admin(installed):
    """A session behind the licence check: the UserInfoID cookie of the wizard's administrator."""
    s = browser()
    s.cookies.set("UserInfoID", encrypt("1"), domain="127.0.0.1", path="/")
    return s
