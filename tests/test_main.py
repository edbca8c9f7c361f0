"""Main: the front page, sign-in, sign-out, register, own account, site information, licence pages,
admin index and messages, driven over HTTP as a visitor, a registered user and the administrator."""
import html
import os
import re
import struct
import subprocess
import uuid
import zlib

import pytest

from conftest import ROOT, ADMIN_NAME, ADMIN_PASSWORD, browser, form_fields, post_form

TOKEN = uuid.uuid4().hex[:6]
LICENCE = os.path.join(ROOT, "005_ObtetroMain", "src", "LicenseMgt", "Obtetro.License")


def grey_png(data, k=4):
    """The captcha PNG as a greyscale PNG k times bigger (pixel repetition), for tesseract."""
    pos, idat = 8, b""
    while pos < len(data):
        ln, = struct.unpack(">I", data[pos:pos + 4])
        kind, body = data[pos + 4:pos + 8], data[pos + 8:pos + 8 + ln]
        pos += 12 + ln
        if kind == b"IHDR":
            w, h, _, ctype = struct.unpack(">IIBB", body[:10])
        elif kind == b"IDAT":
            idat += body
    bpp = {0: 1, 2: 3, 4: 2, 6: 4}[ctype]
    raw, stride, prev, out, i = zlib.decompress(idat), w * bpp, bytearray(w * bpp), bytearray(), 0
    for _ in range(h):
        f, line = raw[i], bytearray(raw[i + 1:i + 1 + stride])
        i += 1 + stride
        for x in range(stride):
            a = line[x - bpp] if x >= bpp else 0
            b, c = prev[x], (prev[x - bpp] if x >= bpp else 0)
            p = a + b - c
            pred = [0, a, b, (a + b) // 2,
                    a if abs(p - a) <= abs(p - b) and abs(p - a) <= abs(p - c) else b if abs(p - b) <= abs(p - c) else c][f]
            line[x] = (line[x] + pred) & 255
        prev = line
        row = b"".join(bytes([min(line[x * bpp:x * bpp + min(bpp, 3)])]) * k for x in range(w))
        out += (b"\x00" + row) * k

    def chunk(t, b):
        return struct.pack(">I", len(b)) + t + b + struct.pack(">I", zlib.crc32(t + b) & 0xffffffff)
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w * k, h * k, 8, 0, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(bytes(out))) + chunk(b"IEND", b""))


def captcha(s, base):
    """Loads a new captcha into the session and reads it with tesseract."""
    img = s.get(base + "/Main/Register/NoiseImage.aspx", timeout=60).content
    out = subprocess.run(["tesseract", "stdin", "-", "--psm", "7", "-c",
                          "tessedit_char_whitelist=23456789ABCDEFGHJKLMNPQRSTUWXYZ"],
                         input=grey_png(img), capture_output=True).stdout.decode().strip()
    return out.replace(" ", "")


def sign_in(s, base, name, password):
    """Signs in through the UserSignIn control of MiniDefault, retrying while the captcha is misread."""
    url = base + "/Main/MiniDefault.aspx"
    for _ in range(8):
        page = s.get(url, timeout=60).text
        r = post_form(s, url, page, {"txtUserName": name, "txtPassword": password, "txtCode": captcha(s, base)},
                      "$btnSend")
        if "MessageId=6" not in r.url:
            return r
    raise AssertionError("captcha never read")


def register(s, base, name, password="pass1234", email=None, retry=True):
    for _ in range(8 if retry else 1):
        s.get(base + "/Main/Register/Register.aspx", timeout=60)
        r = s.post(base + "/Main/Register/Register.aspx", timeout=60, data={
            "txtUserName": name, "txtPassword": password, "txtEmail": email or name + "@mail.example",
            "txtCode": captcha(s, base), "btnSend": "注册"})
        if "MessageId=6" not in r.url:
            return r
    return r


def message(page):
    m = re.search(r'class="Message"[^>]*>\s*<span[^>]*>(.*?)</span>', page, re.S)
    return m.group(1) if m else ""


@pytest.fixture(scope="module")
def users(installed):
    """Two registered users, each with the session that registered it (signed in by the session)."""
    made = {}
    for key in ("a", "b"):
        s = browser()
        name = "m" + key + TOKEN
        r = register(s, installed, name)
        assert "/Main/Default.aspx?MessageId=55" in r.url, r.url
        made[key] = (name, s)
    return made


def test_front_page_shows_blocks_menus_and_tools(installed, admin, users):
    admin.get(installed + "/Main/SysMgt/AdminIndex.aspx?MessageId=58")
    admin.get(installed + "/Main/SysMgt/AdminIndex.aspx?MessageId=58")  # cache cleared: menus reread
    page = browser().get(installed + "/Main/Default.aspx").text
    assert "欢迎光临本站。" in page                                   # text block
    assert re.search(r'WebInfoView.aspx\?WebInfoID=\d+">关于我们</a>', page)  # data block rows
    assert "脚本块" in page                                            # script block
    assert 'href="/Main/Register/Register.aspx"' in page and "联系我们" in page  # head and foot menus
    assert "修改密码" not in page                                      # a guest has no tools
    user_page = users["a"][1].get(installed + "/Main/Default.aspx").text
    assert 'href="/Main/UserMgt/UserPassMgt.aspx"' in user_page and "SysMgt/AdminIndex" not in user_page


def test_sign_in_lands_on_front_page(installed, users):
    s = browser()
    r = sign_in(s, installed, users["b"][0], "pass1234")
    assert r.url.endswith("/Main/Default.aspx?MessageId=54")
    assert "登录成功" in message(r.text) and s.cookies.get("UserInfoID")
    assert "个人设置" in r.text


def test_sign_in_refusals(installed, users):
    s = browser()
    url = installed + "/Main/MiniDefault.aspx"
    r = post_form(s, url, s.get(url).text, {"txtUserName": users["a"][0], "txtPassword": "pass1234",
                                            "txtCode": "0000"}, "$btnSend")
    assert "MessageId=6" in r.url and "验证码错误" in r.text
    r = sign_in(s, installed, users["a"][0], "wrong")
    assert "MiniDefault.aspx?MessageId=2" in r.url and "用户名或密码错误" in r.text


def test_administrator_stops_at_licence(installed):
    r = sign_in(browser(), installed, ADMIN_NAME, ADMIN_PASSWORD)
    assert "/Main/LicenseMgt/LicenseUp.aspx?MessageId=23" in r.url and "尚未安装证书" in r.text


def test_sign_out(installed, users):
    s = browser()
    r = sign_in(s, installed, users["b"][0], "pass1234")
    assert 'href="/Main/UserSet/MiniSignOut.aspx"' in r.text  # the sign-out tool of 个人设置
    assert s.get(installed + "/Main/UserMgt/UserInfoMgt.aspx").url.endswith("/Main/UserMgt/UserInfoMgt.aspx")
    r = s.get(installed + "/Main/UserSet/MiniSignOut.aspx")
    assert r.url.endswith("/Main/MiniDefault.aspx") and not s.cookies.get("UserInfoID")
    r = s.get(installed + "/Main/UserMgt/UserInfoMgt.aspx")
    assert r.url == installed + "/MiniMessage.aspx?MessageId=3" and r.status_code == 200  # the masters' ~/
    assert "您没有访问该页面的权限" in message(r.text)
    assert 'href="/Main/MiniDefault.aspx"' in s.get(installed + "/Main/Default.aspx").text  # sign-in menu


def test_register_refusals(installed, users):
    s = browser()
    r = s.post(installed + "/Main/Register/Register.aspx", data={"txtUserName": "x" + TOKEN, "txtPassword": "p",
                                                                  "txtEmail": "x@mail.example", "txtCode": "0000"})
    assert "MessageId=6" in r.url and "验证码错误" in r.text
    r = register(s, installed, users["a"][0])
    assert "Register.aspx?MessageId=7" in r.url and "用户名已经存在" in r.text
    r = register(s, installed, "n" + TOKEN, email="not-an-address")
    assert "Register.aspx?MessageId=12" in r.url and "电子邮件格式不正确" in r.text
    r = register(s, installed, "n@" + TOKEN)
    assert "Register.aspx?MessageId=11" in r.url


def test_user_name_check(installed, users):
    def chk(name):
        return browser().get(installed + "/Main/AjaxFileInfo/UserNameChk.aspx", params={"PUserName": name}).text
    assert "用户名已经注册" in chk(users["a"][0].upper())
    assert "用户名检查通过" in chk("free" + TOKEN)
    assert "禁止使用" in chk("a;b" + TOKEN)
    assert "应在" in chk("ab")
    assert "使用的不合法" in chk("ab-" + TOKEN)


def test_own_account_details(installed, users):
    s = users["a"][1]
    url = installed + "/Main/UserMgt/UserInfoMgt.aspx"
    page = s.get(url).text
    assert users["a"][0] + "@mail.example" in page
    r = post_form(s, url, page, {"txtEmail": "new" + TOKEN + "@mail.example"}, "$btnUpdate")
    assert r.url.endswith("UserInfoMgt.aspx?MessageId=52") and "修改成功" in r.text
    assert 'value="new' + TOKEN + '@mail.example"' in r.text


def test_own_account_password(installed, users):
    name, s = users["b"]
    url = installed + "/Main/UserMgt/UserPassMgt.aspx"
    r = post_form(s, url, s.get(url).text, {"txtOldPass": "bad", "txtPassword": "pass5678", "RePass": "pass5678"},
                  "$btnSend")
    assert r.url.endswith("UserPassMgt.aspx?MessageId=8") and "原密码错误" in r.text
    r = post_form(s, url, s.get(url).text, {"txtOldPass": "pass1234", "txtPassword": "pass5678",
                                            "RePass": "pass5678"}, "$btnSend")
    assert r.url.endswith("UserPassMgt.aspx?MessageId=52")
    # LicenseUp checks credentials without a captcha: the new password is known, the old one not
    up = installed + "/Main/LicenseMgt/LicenseUp.aspx"
    assert "MessageId=3" in licence_post(browser(), up, name, "pass5678").url
    assert "MessageId=2" in licence_post(browser(), up, name, "pass1234").url


def test_site_information(installed):
    page = browser().get(installed + "/Main/Default.aspx").text
    ids = dict((t, i) for i, t in re.findall(r'WebInfoView.aspx\?WebInfoID=(\d+)">([^<]*)</a>', page))
    r = browser().get(installed + "/Main/WebInfoSet/WebInfoView.aspx?WebInfoID=" + ids["关于我们"])
    assert "本站介绍。" in r.text and "网站信息 - 关于我们" in r.text
    assert "WebInfoID=" + ids["联系我们"] in r.text  # WebInfoLeft lists the other page
    r = browser().get(installed + "/Main/WebInfoSet/WebInfoView.aspx")
    assert "MiniMessage.aspx?MessageId=4" in r.url and "参数错误" in r.text


def licence_post(s, url, name, password, content=b""):
    page = s.get(url).text
    data = form_fields(page)
    data.update({"txtUserName": name, "txtPassword": password, "btnSend": "上传"})
    return s.post(url, data=data, files={"FileUp": ("Obtetro.License", content)})


def test_licence_pages(installed, admin, users):
    page = admin.get(installed + "/Main/LicenseMgt/LicenseList.aspx").text
    rows = re.findall(r"<tr><td>([^<]*)</td><td>([^<]*)</td>", page)
    assert rows[-1] == ("系统", "") and len(rows) >= 2  # one row a part, Main last, blank without licence
    r = admin.get(installed + "/Main/LicenseMgt/LicenseView.aspx?Item=Main")
    assert "LicenseUp.aspx?MessageId=24&Item=Main" in r.url and "证书无效" in r.text
    up = installed + "/Main/LicenseMgt/LicenseUp.aspx"
    assert "MessageId=2" in licence_post(browser(), up, ADMIN_NAME, "wrong").url
    assert "MessageId=3" in licence_post(browser(), up, users["a"][0], "pass1234").url
    try:
        r = licence_post(browser(), up, ADMIN_NAME, ADMIN_PASSWORD, b"not a licence")
        assert "MiniDefault.aspx?MessageId=51" in r.url and os.path.exists(LICENCE)
        r = sign_in(browser(), installed, ADMIN_NAME, ADMIN_PASSWORD)
        assert "LicenseUp.aspx?MessageId=24&MessWord=No.#:7" in r.url and "证书无效" in r.text
    finally:
        if os.path.exists(LICENCE):
            os.remove(LICENCE)


def test_admin_index(installed, admin, users):
    r = admin.get(installed + "/Main/SysMgt/AdminIndex.aspx")
    assert "系统管理员" in r.text and "ObtetroTest" in r.text and "管理首页" in r.text
    for link in re.findall(r'<li><a href="(/Main/(?!UserSet/MiniSignOut)[^"]+)">', r.text):  # none opens 参数错误
        assert "MessageId=4" not in admin.get(installed + link).url, link
    assert "MiniMessage.aspx?MessageId=3" in users["a"][1].get(installed + "/Main/SysMgt/AdminIndex.aspx").url
    assert "MiniMessage.aspx?MessageId=3" in browser().get(installed + "/Main/SysMgt/AdminIndex.aspx").url


def test_messages(installed):
    s = browser()
    assert "请先登录" in message(s.get(installed + "/Main/Message.aspx?MessageId=5").text)
    assert "验证码错误" in message(s.get(installed + "/Main/MiniMessage.aspx?MessageId=6").text)
    assert "Tom已经存在" in message(s.get(installed + "/Main/MiniDefault.aspx?MessageId=7&MessWord=Tom").text)
    assert 'class="Message"' not in s.get(installed + "/Main/MiniDefault.aspx").text


def test_paging_and_file_tool(installed, admin):
    page = admin.get(installed + "/Main/BasicMgt/UserInfoList.aspx?UserPowerID=2&P=1").text
    count = re.search(r'class="PageSet">共 (\d+) 条 (\d+) 页\s*<b>1</b>', page)
    assert count and int(count.group(1)) >= 2 and int(count.group(2)) == (int(count.group(1)) + 14) // 15
    r = admin.get(installed + "/Main/AjaxFileInfo/SiteFileTool.aspx")
    assert r.status_code == 200 and 'id="EditImageList"' in r.text


def test_pages_are_sent_as_utf8(installed):
    r = browser().get(installed + "/Main/Default.aspx")
    assert r.headers["Content-Type"] == "text/html; charset=utf-8"


def test_form_validators_check_in_the_browser(installed, admin):
    """The own-password form's validators (once switched off in the markup) render their client check."""
    agent = {"User-Agent": "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/156.0 Safari/537.36"}
    page = admin.get(installed + "/Main/UserMgt/UserPassMgt.aspx", headers=agent).text
    validators = re.search(r"Page_Validators\s*=\s*new Array\((.*?)\);", page)
    assert validators and "CtxtPassword1" in validators.group(1)
    scripts = re.findall(r'src="(/WebResource\.axd[^"]*)"', page)
    assert scripts and all(admin.get(installed + html.unescape(src)).status_code == 200 for src in scripts)
