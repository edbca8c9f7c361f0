"""Starts the SQL Server stand-in and the site with ./run.sh (or uses SITE_URL), from a fresh state."""
import os
import re
import shutil
import subprocess
import html

import pytest
import requests

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
PORT = os.environ.get("PORT", "8080")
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


@pytest.fixture(scope="session")
def base_url():
    if os.environ.get("SITE_URL"):
        yield os.environ["SITE_URL"].rstrip("/")
        return
    fresh_state()
    env = dict(os.environ, PORT=PORT, SQLSTUB_PORT=SQL_PORT, SQLSTUB_SA_PASSWORD=SA_PASSWORD)
    subprocess.run([os.path.join(ROOT, "run.sh")], check=True, env=env, cwd=ROOT)
    yield "http://127.0.0.1:" + PORT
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
