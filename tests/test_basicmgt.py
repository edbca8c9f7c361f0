"""Main's site settings (/Main/BasicMgt): each admin job over HTTP, behind the licence with the admin cookie."""
import base64
import html
import io
import os
import random
import re
import time
import zipfile

import pytest

from conftest import ROOT, browser, encrypt, form_fields, submit_name

MAIN_SRC = os.path.join(ROOT, "005_ObtetroMain", "src")
PNG = base64.b64decode("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==")
TOKEN = str(random.randint(10000, 99999))


@pytest.fixture(scope="module")
def adm(admin, installed):
    admin.base = installed + "/Main/BasicMgt/"
    return admin


def url(s, page):
    return s.base + page


def text(page):
    return re.sub(r"\s+", " ", html.unescape(re.sub(r"(?s)<script.*?</script>|<[^>]+>", " ", page)))


def message(r):
    """The master's message box (shown for ?MessageId=N)."""
    t = text(r.text)
    i = t.find(" 信息 ")
    return t[i + 4:i + 80] if i >= 0 else ""


def post(s, page_url, values=None, button="$btnSend", files=None, page=None):
    """Post the page's form as a browser: values keyed by control ID (name suffix) or full name."""
    page = page if page is not None else s.get(page_url).text
    data = form_fields(page)
    names = [html.unescape(n) for n in re.findall(r'name="([^"]+)"', page)]
    for key, value in (values or {}).items():
        match = [n for n in names if n == key or n.endswith("$" + key)]
        data[match[0] if match else key] = value
    if button.startswith("$"):
        name, label = submit_name(page, suffix=button)
        data[name] = label
    else:
        data[button] = "1"
    if files:
        files = {[n for n in names if n.endswith("$" + k)][0]: v for k, v in files.items()}
    return s.post(page_url, data=data, files=files, timeout=300)


def row(page, name):
    """The list row (<tr>) that shows this name."""
    for tr in re.findall(r"(?s)<tr>.*?</tr>", page):
        if re.search(r">\s*%s\s*<" % re.escape(name), tr):
            return tr
    raise AssertionError("no row for %r" % name)


def row_id(page, name, key):
    return re.search(key + r"=(\d+)", row(page, name)).group(1)


def checks(page, ctl):
    """The CheckBoxList items as {value: post name}."""
    return {v: n for n, v in re.findall(r'name="([^"]*\$%s\$\d+)"[^>]*value="([^"]*)"' % ctl, page)}


def empty_file():
    return ("", b"", "application/octet-stream")


def test_site_menus(adm, installed):
    head, foot = "Head" + TOKEN, "Foot" + TOKEN
    r = post(adm, url(adm, "SiteMenuMgt.aspx"), {"txtMenuName": head, "txtLinkUrl": "/h.aspx"})
    assert "添加成功" in message(r)
    r = post(adm, url(adm, "SiteMenuMgt.aspx"), {"txtMenuName": foot, "txtLinkUrl": "/f.aspx", "rblShowMode": "2", "rblTargetMode": "1"})
    assert "页尾" in row(r.text, foot) and "新窗" in row(r.text, foot)
    menu_id = row_id(r.text, head, "UpdateID")
    r = post(adm, url(adm, "SiteMenuMgt.aspx?UpdateID=" + menu_id), {"txtMenuName": head + "b", "txtLinkUrl": "https://example.com/h"}, "$btnUpdate")
    assert "修改成功" in message(r)
    assert head + "b" in r.text[:r.text.find('id="form1"')]  # the site header shows the menu
    assert 'href="https://example.com/h"' in browser().get(installed + "/Main/Default.aspx").text
    r = adm.get(url(adm, "SiteMenuMgt.aspx?UPOrdID=" + menu_id))
    assert re.search(r"<td>1</td>", row(r.text, head + "b"))
    r = adm.get(url(adm, "SiteMenuMgt.aspx?PreDelID=" + menu_id))
    assert "NoDelID=" + menu_id in row(r.text, head + "b")
    r = adm.get(url(adm, "SiteMenuMgt.aspx?DelID=" + menu_id))
    assert "删除成功" in message(r) and head + "b" not in text(r.text)
    adm.get(url(adm, "SiteMenuMgt.aspx?DelID=" + row_id(r.text, foot, "UpdateID")))


def test_site_menu_from_site_information(adm):
    title = "Info" + TOKEN
    r = post(adm, url(adm, "WebInfoMgt.aspx"), {"txtTitle": title, "txtContent": "Some text"})
    info_id = row_id(r.text, title, "UpdateID")
    r = post(adm, url(adm, "SiteMenuItem.aspx"), {"WebInfoID": info_id}, "btnAdd")
    assert "SiteMenuMgt.aspx" in r.url and "添加成功" in message(r)
    page = adm.get(url(adm, "SiteMenuList.aspx")).text
    assert "/WebInfoSet/WebInfoView.aspx?WebInfoID=" + info_id in row(page, title)
    adm.get(url(adm, "SiteMenuMgt.aspx?DelID=" + row_id(page, title, "UpdateID")))
    adm.get(url(adm, "WebInfoMgt.aspx?DelID=" + info_id))


def test_page_blocks(adm):
    name = "Block" + TOKEN
    mgt = url(adm, "DefaultModelMgt.aspx?ModelMode=1&ModelPageID=0")
    r = post(adm, mgt, {"txtModelName": name, "txtCustomText": "Hello block"})
    assert "添加成功" in message(r) and "文本" in row(r.text, name)
    block = row_id(r.text, name, "UpdateID")
    r = post(adm, mgt + "&UpdateID=" + block, {"txtModelName": name + "b", "rblModelPlace": "2"}, "$btnUpdate")
    assert "修改成功" in message(r)
    assert text(r.text).find(name + "b") > text(r.text).find(" 左 ")  # moved to the left column
    for action, word in (("UPOrdID", "修改成功"), ("PreDelID", "删除成功"), ("NoDelID", "恢复成功"), ("PreDelID", "删除成功")):
        r = adm.get(mgt + "&%s=%s" % (action, block))
        assert word in message(r)
    r = adm.get(mgt + "&DelID=" + block)
    assert name + "b" not in text(r.text)


def test_seeded_data_block_edit(adm, installed):
    block = re.search(r"<tr><td>(\d+)</td><td>站点信息</td>", adm.get(url(adm, "DefaultModelList.aspx")).text).group(1)
    mgt = url(adm, "DefaultModelMgt.aspx?ModelMode=4&ModelPageID=0&UpdateID=" + block)
    r = post(adm, mgt, {"txtModelName": "站点信息" + TOKEN}, "$btnUpdate")
    assert "修改成功" in message(r)
    assert "站点信息" + TOKEN in browser().get(installed + "/Main/Default.aspx").text
    post(adm, mgt, {"txtModelName": "站点信息"}, "$btnUpdate")


def test_page_block_rules(adm):
    mgt = url(adm, "DefaultModelMgt.aspx?ModelMode=2&ModelPageID=0")
    r = post(adm, mgt, {"txtModelName": "Img" + TOKEN}, files={"FileImg": ("a.txt", b"x", "text/plain")})
    assert "只允许上传jpg,gif,bmp,png" in message(r)
    r = post(adm, mgt, {"txtModelName": "Pic" + TOKEN}, files={"FileImg": ("a.png", PNG, "image/png")})
    assert "添加成功" in message(r)
    block = row_id(r.text, "Pic" + TOKEN, "UpdateID")
    assert os.path.exists(os.path.join(MAIN_SRC, "ModelFile", block + ".png"))
    adm.get(mgt + "&DelID=" + block)
    r = adm.get(url(adm, "DefaultModelMgt.aspx"))
    assert "MiniMessage.aspx?MessageId=4" in r.url


def test_template_pages_and_static_page(adm):
    name = "Page" + TOKEN
    r = post(adm, url(adm, "ModelPageMgt.aspx"), {"txtPageName": name, "txtPageInfo": "a page"})
    assert "添加成功" in message(r)
    assert os.path.exists(os.path.join(MAIN_SRC, "Model", name + ".aspx"))
    page_id = row_id(r.text, name, "UpdateID")
    assert "已经存在" in message(post(adm, url(adm, "ModelPageMgt.aspx"), {"txtPageName": name, "txtPageInfo": "again"}))
    assert "默认模版页不能修改或删除" in message(post(adm, url(adm, "ModelPageMgt.aspx"), {"txtPageName": "Default", "txtPageInfo": "x"}))
    other = row_id(post(adm, url(adm, "ModelPageMgt.aspx"), {"txtPageName": name + "c", "txtPageInfo": "b"}).text, name + "c", "UpdateID")
    r = post(adm, url(adm, "ModelPageMgt.aspx?UpdateID=" + other), {"txtPageName": name}, "$btnUpdate")
    page = adm.get(url(adm, "ModelPageList.aspx")).text
    assert len(re.findall(r">\s*%s\s*<" % name, page)) == 1 and row(page, name + "c")  # renaming onto a taken name is refused
    adm.get(url(adm, "ModelPageMgt.aspx?DelID=" + other))
    r = post(adm, url(adm, "ModelPageMgt.aspx?UpdateID=" + page_id), {"txtPageName": name + "b"}, "$btnUpdate")
    assert "修改成功" in message(r) and os.path.exists(os.path.join(MAIN_SRC, "Model", name + "b.aspx"))
    # the page's static-page row, shown by HtmlCreatPage
    shown = [i for i in range(1, 60) if "模版页%sb</td>" % name in adm.get(url(adm, "HtmlCreatPage.aspx?HtmlCreatID=%d" % i)).text]
    assert shown
    assert "Message.aspx?MessageId=4" in adm.get(url(adm, "HtmlCreatPage.aspx")).url
    # a page that still has blocks is kept
    post(adm, url(adm, "DefaultModelMgt.aspx?ModelMode=1&ModelPageID=" + page_id), {"txtModelName": "On" + TOKEN, "txtCustomText": "x"})
    r = adm.get(url(adm, "ModelPageMgt.aspx?DelID=" + page_id))
    assert "还有模块" in message(r) and os.path.exists(os.path.join(MAIN_SRC, "Model", name + "b.aspx"))
    block = row_id(adm.get(url(adm, "DefaultModelList.aspx?ModelPageID=" + page_id)).text, "On" + TOKEN, "UpdateID")
    adm.get(url(adm, "DefaultModelMgt.aspx?ModelMode=1&ModelPageID=%s&DelID=%s" % (page_id, block)))
    r = adm.get(url(adm, "ModelPageMgt.aspx?DelID=" + page_id))
    assert "删除成功" in message(r) and not os.path.exists(os.path.join(MAIN_SRC, "Model", name + "b.aspx"))


def template_zip(service_id):
    buf = io.BytesIO()
    with zipfile.ZipFile(buf, "w") as z:
        z.writestr("Sql_Data/data.sql", "INSERT INTO [SiteService] ([SiteServiceID], [ServiceName], [IsOpen]) "
                   "VALUES (%s, N'Tpl%s', 1)\r\nGO\r\n" % (service_id, service_id))
        z.writestr("SiteSkin/Skin.sql", "INSERT INTO [CssItemProperty] ([SiteSkinID], [CssItemID], [PropertyName], "
                   "[PropertyValue], [FormName], [FormCode], [CodeValue], [DefaultValue], [ListOrder]) VALUES "
                   "(@SiteSkinID, 1, N'page', 'body', 'color', 'color:{0};', 'red', 'red', 0)\r\nGO\r\n")
    return buf.getvalue()


def test_templates(adm):
    name = "Tpl" + TOKEN
    r = post(adm, url(adm, "SiteModelMgt.aspx"), {"txtModelName": name})
    model = row_id(r.text, name, "UpdateID")
    r = post(adm, url(adm, "SiteModelMgt.aspx?UpdateID=" + model), {"txtModelName": name + "b"}, "$btnUpdate")
    assert "修改成功" in message(r)
    r = adm.get(url(adm, "SiteModelMgt.aspx?PreDelID=" + model))
    assert "删除成功" in message(r) and "NoDelID=" + model in row(r.text, name + "b")
    assert "恢复成功" in message(adm.get(url(adm, "SiteModelMgt.aspx?NoDelID=" + model)))
    assert "删除成功" in message(adm.get(url(adm, "SiteModelMgt.aspx?DelID=" + model)))
    r = post(adm, url(adm, "SiteModelIE.aspx"), button="$btnImport", files={"FileUp": ("Zip%s.txt" % TOKEN, b"x", "text/plain")})
    assert "只允许上传zip" in message(r)
    r = post(adm, url(adm, "SiteModelIE.aspx"), button="$btnImport", files={"FileUp": ("Zip%s.zip" % TOKEN, template_zip(TOKEN), "application/zip")})
    assert "添加成功" in message(r)
    model = row_id(r.text, "Zip" + TOKEN, "UpdateID")
    setup = url(adm, "SiteModelSetUp.aspx?SiteModelID=" + model)
    r = post(adm, setup, button="$btnSetUp")
    assert "网站整体风格更改成功" in message(r)
    assert "Tpl" + TOKEN in text(adm.get(url(adm, "SiteServiceList.aspx")).text)  # its SQL ran
    r = adm.get(url(adm, "SiteSkinItem.aspx"))
    assert "是" in row(r.text, "Zip" + TOKEN)  # its skin is in use
    r = post(adm, url(adm, "SiteModelMgt.aspx?UpdateID=" + model), {"txtModelName": "Zip" + TOKEN + "b"}, "$btnUpdate")
    assert "是" in row(r.text, "Zip" + TOKEN + "b")  # an edit keeps the model in use
    with open(os.path.join(MAIN_SRC, "Styles", "main.css"), encoding="utf-8-sig") as f:
        assert "color:red;" in f.read()
    post(adm, url(adm, "SiteSkinItem.aspx"), {"SiteSkinID": "1"}, "btnChoose")
    adm.get(url(adm, "SiteServiceMgt.aspx?DelID=" + TOKEN))


def test_site_services(adm):
    sid = str(int(TOKEN) + 1)
    r = post(adm, url(adm, "SiteServiceMgt.aspx"), {"txtSiteServiceID": sid, "txtServiceName": "Svc" + TOKEN, "rblIsOpen": "0"})
    assert "关闭" in row(r.text, "Svc" + TOKEN)
    r = post(adm, url(adm, "SiteServiceMgt.aspx"), {"txtSiteServiceID": sid, "txtServiceName": "Again"})
    assert "操作失败" in message(r)
    r = post(adm, url(adm, "SiteServiceMgt.aspx?UpdateID=" + sid), {"txtServiceName": "Svc" + TOKEN + "b"}, "$btnUpdate")
    assert "修改成功" in message(r)
    r = adm.get(url(adm, "SiteServiceItem.aspx?OID=" + sid))
    assert "设置成功" in message(r) and "开启" in row(r.text, "Svc" + TOKEN + "b")
    r = adm.get(url(adm, "SiteServiceItem.aspx?CID=" + sid))
    assert "OID=" + sid in row(r.text, "Svc" + TOKEN + "b")
    r = adm.get(url(adm, "SiteServiceMgt.aspx?DelID=" + sid))
    assert "删除成功" in message(r) and "Svc" + TOKEN not in r.text


def test_skins(adm):
    r = post(adm, url(adm, "SiteSkinItem.aspx"), {"SiteSkinID": "1"}, "btnChoose")
    assert "设置成功" in message(r)
    export = url(adm, "SiteSkinIE.aspx?SiteSkinID=1")
    r = post(adm, export, button="$btnDown")
    assert r.headers["Content-Type"].upper().startswith("APPLICATION/OCTET-STREAM")
    skin = zipfile.ZipFile(io.BytesIO(r.content))
    assert "Skin.sql" in skin.namelist() and b"INSERT INTO [CssItemProperty] VALUES (@SiteSkinID" in skin.read("Skin.sql")
    r = post(adm, url(adm, "SiteSkinIE.aspx"), button="$btnImport", files={"FileUp": ("Skin%s.zip" % TOKEN, r.content, "application/zip")})
    assert "添加成功" in message(r)
    skin_id = re.search(r"StyleMgt.aspx\?SiteSkinID=(\d+)", row(r.text, "Skin" + TOKEN)).group(1)
    assert 'name="CssItem_' in adm.get(url(adm, "StyleMgt.aspx?SiteSkinID=" + skin_id)).text  # its CSS rows came in
    r = post(adm, url(adm, "SiteSkinIE.aspx"), button="$btnImport", files={"FileUp": ("Skin.rar", b"x", "application/octet-stream")})
    assert "只允许上传zip" in message(r)


def test_styles(adm):
    mgt = url(adm, "StyleMgt.aspx?SiteSkinID=1")
    page = adm.get(mgt).text
    fields = dict(re.findall(r'name="(CssItem_\d+_\d+)" value="([^"]*)"', page))
    color = [n for n, v in fields.items() if v.startswith("#") and n.endswith("_1")][0]
    css_path = os.path.join(MAIN_SRC, "Styles", "main.css")
    r = post(adm, mgt, {color: "#123456"}, "btnSend", page=page)
    assert "保存成功" in message(r)
    with open(css_path, encoding="utf-8-sig") as f:
        assert "color:#123456;" in f.read()
    assert "单引号" in message(post(adm, mgt, {color: "#12'"}, "btnSend", page=page))
    assert "恢复成功" in message(post(adm, mgt, {}, "btnDefault", page=page))
    with open(css_path, encoding="utf-8-sig") as f:
        assert "color:#123456;" not in f.read()
    up = url(adm, html.unescape(re.search(r'href="(CssImgUp.aspx[^"]*)"', page).group(1)))
    r = post(adm, up, button="$btnSend", files={"FileImg": ("x.txt", b"x", "text/plain")})
    assert "只允许上传jpg,gif,bmp,png" in message(r)
    r = post(adm, up, button="$btnSend", files={"FileImg": ("x.png", PNG, "image/png")})
    assert "样式图片上传成功" in message(r)
    with open(css_path, encoding="utf-8-sig") as f:
        assert re.search(r"url\(\.\./SiteSkin/1/\d+_0\.png\)", f.read())
    assert "设置成功" in message(post(adm, up, button="$btnNone"))
    assert "MiniMessage.aspx?MessageId=4" in adm.get(url(adm, "StyleMgt.aspx")).url


def test_language_packs(adm, installed):
    name = "Lan" + TOKEN
    r = post(adm, url(adm, "LanPackMgt.aspx"), {"txtLanName": name, "txtXmlName": "t" + TOKEN})
    assert "添加成功" in message(r)
    lan = row_id(r.text, name, "UpdateID")
    r = post(adm, url(adm, "LanPackMgt.aspx?WebItemID=0&UpdateID=" + lan), {"txtLanName": name + "b"}, "$btnUpdate")
    assert "修改成功" in message(r) and "否" in row(r.text, name + "b")
    files = url(adm, "LanPackMgt.aspx?WebItemID=0&LanPackID=%s&DownFile=t%s" % (lan, TOKEN))
    xml = '<?xml version="1.0" encoding="utf-8"?><Obtetro><Message><语言><序号>1016</序号><字符>Home</字符></语言></Message></Obtetro>'
    r = post(adm, files, button="$btnImport", files={"FileUp": ("t.xml", xml.encode(), "text/xml")})
    assert "上传成功" in message(r) and "是" in row(r.text, name + "b")
    assert "只允许上传xml" in message(post(adm, files, button="$btnImport", files={"FileUp": ("t.txt", b"x", "text/plain")}))
    assert post(adm, files, button="$btnDownLoad").content.decode("utf-8-sig") == xml
    adm.get(url(adm, "LanPackMgt.aspx?WebItemID=0&UseID=" + lan))
    assert "正在使用的语言包不能删除" in message(adm.get(url(adm, "LanPackMgt.aspx?WebItemID=0&DelID=" + lan)))
    clear_cache = installed + "/Main/SysMgt/AdminIndex.aspx?MessageId=58"
    assert name + "b" in adm.get(clear_cache).text
    assert re.search(r"<title>\s*Home\s*</title>", browser().get(installed + "/Main/Default.aspx").text)
    r = adm.get(url(adm, "LanPackList.aspx"))
    adm.get(url(adm, "LanPackMgt.aspx?WebItemID=0&UseID=" + row_id(r.text, "简体中文", "UpdateID")))
    adm.get(clear_cache)
    assert re.search(r"<title>\s*首页\s*</title>", browser().get(installed + "/Main/Default.aspx").text)
    r = adm.get(url(adm, "LanPackMgt.aspx?WebItemID=0&DelID=" + lan))
    assert "删除成功" in message(r) and name not in r.text
    os.remove(os.path.join(MAIN_SRC, "Language", "t%s.xml" % TOKEN))


def test_site_codes(adm):
    code = "var code%s = 1;" % TOKEN
    r = post(adm, url(adm, "SiteCodeSet.aspx"), {"CodeBody_3": code, "OpenStatus_3": "1"}, "btnSend")
    assert "保存成功" in message(r) and code in text(r.text)
    assert re.search(r'name="OpenStatus_3" value="1" checked', r.text)
    assert "设置成功" in message(adm.get(url(adm, "SiteCodeSet.aspx?SiteCodeNo=3")))
    r = post(adm, url(adm, "SiteCodeSet.aspx"), {}, "btnDefault")
    assert "恢复成功" in message(r) and code not in text(r.text)


def test_site_codes_reach_the_front_page(adm, installed):
    head, tail, shut = ('<meta name="code" content="%s%s" />' % (w, TOKEN) for w in ("Head", "Tail", "Shut"))
    codes = {"CodeBody_1": head, "OpenStatus_1": "1", "CodeBody_2": tail, "OpenStatus_2": "1", "CodeBody_4": shut, "OpenStatus_4": "0"}
    assert "保存成功" in message(post(adm, url(adm, "SiteCodeSet.aspx"), codes, "btnSend"))
    page = browser().get(installed + "/Main/Default.aspx").text
    assert head in page.split("</head>")[0] and tail in page.split("</head>")[1] and shut not in page
    post(adm, url(adm, "SiteCodeSet.aspx"), {"OpenStatus_1": "0", "OpenStatus_2": "0"}, "btnSend")
    assert head not in browser().get(installed + "/Main/Default.aspx").text


def test_site_files(adm):
    r = post(adm, url(adm, "SiteFileUp.aspx"), {"txtImgName": "Pic" + TOKEN}, files={"FileImg": ("p.png", PNG, "image/png")})
    assert "添加成功" in message(r)
    r = post(adm, url(adm, "SiteFileUp.aspx"), {"txtImgName": "Txt" + TOKEN}, files={"FileImg": ("t.txt", b"file " + TOKEN.encode(), "text/plain")})
    pic, txt = row_id(r.text, "Pic" + TOKEN, "SiteFileID"), row_id(r.text, "Txt" + TOKEN, "SiteFileID")
    code = text(adm.get(url(adm, "SiteFileCode.aspx?SiteFileID=" + pic)).text)
    assert re.search(r'<img src="/Main/SiteFile/\d+/%s.png" width="1" height="1" alt="Pic%s" />' % (pic, TOKEN), code)
    r = adm.get(url(adm, "SiteFileDown.aspx?SiteFileID=%s&FileExt=txt" % txt))
    assert r.content == b"file " + TOKEN.encode()
    r = post(adm, url(adm, "SiteFileList.aspx"), {"txtImgName": "Txt" + TOKEN}, "$btnSearch")
    assert "ImgName=Txt" in r.url and "Txt" + TOKEN in text(r.text) and "Pic" + TOKEN not in text(r.text)
    part = re.findall(r'<option value="(\d+)"', adm.get(url(adm, "SiteFileUp.aspx")).text)[-1]  # a part's category
    r = post(adm, url(adm, "SiteFileUp.aspx?UpdateID=" + txt), {"txtImgName": "Txt" + TOKEN + "b", "ddlWebItemID": part}, "$btnUpdate", files={"FileImg": empty_file()})
    assert "修改成功" in message(r) and 'selected="selected" value="%s"' % part in r.text
    r = post(adm, url(adm, "SiteFileUp.aspx?UpdateID=" + pic), {"ddlWebItemID": part}, "$btnUpdate", files={"FileImg": ("q.png", PNG, "image/png")})
    assert "修改成功" in message(r) and 'selected="selected" value="%s"' % part in r.text
    for i in (pic, txt):
        r = adm.get(url(adm, "SiteFileUp.aspx?DelID=" + i))
    assert "删除成功" in message(r) and "Pic" + TOKEN not in text(r.text) and "Txt" + TOKEN not in text(r.text)


def test_users(adm):
    name = "user" + TOKEN
    mgt = url(adm, "UserInfoMgt.aspx?UserPowerID=2")
    values = {"txtUserName": name, "txtPassword": "secret1", "RePass": "secret1", "txtEmail": "u@x.org"}
    r = post(adm, mgt, values)
    assert "添加成功" in message(r)
    assert "操作失败" in message(post(adm, mgt, values))  # the name is taken
    uid = row_id(r.text, name, "UserInfoID")
    r = post(adm, url(adm, "UserInfoMgt.aspx?UserPowerID=2&UpdateID=" + uid),
             dict(values, txtPassword="secret2", RePass="secret2", txtEmail="v@x.org"), "$btnUpdate")
    assert "修改成功" in message(r) and "v@x.org" in row(r.text, name)
    view = url(adm, "UserInfoView.aspx?UserInfoID=" + uid)
    assert "secret2" in text(adm.get(view).text)
    assert "修改成功" in message(post(adm, view, {"ddlUserPower": "1"}))
    r = post(adm, url(adm, "UserInfoList.aspx?UserPowerID=1"), {"txtUserName": name[:6]}, "$btnSearch")
    assert "UserName=" + name[:6] in r.url and name in text(r.text)
    r = adm.get(url(adm, "UserInfoMgt.aspx?DelID=" + uid))
    assert "删除成功" in message(r) and name not in text(r.text)
    r = post(adm, url(adm, "UserInfoMgt.aspx?UserPowerID=20000"), dict(values, txtUserName="big" + TOKEN))
    assert "抱歉，不可添加比您的权限大的序号。" in r.text


def test_powers_and_menus(adm, installed):
    pid = str(100 + int(TOKEN) % 9000)
    r = post(adm, url(adm, "UserPowerMgt.aspx"), {"txtUserPowerID": pid, "txtPowerName": "Pow" + TOKEN, "txtPowerMemo": "m"})
    assert "添加成功" in message(r)
    r = post(adm, url(adm, "UserPowerMgt.aspx?UpdateID=" + pid), {"txtPowerName": "Pow" + TOKEN + "b"}, "$btnUpdate")
    assert "修改成功" in message(r)
    types = url(adm, "UserPowerToolTypeMgt.aspx?UserPowerID=" + pid)
    page = adm.get(types).text
    box = checks(page, "cblToolTypeID")
    assert "保存成功" in message(post(adm, types, {box["2"]: "2"}, page=page))
    tools = url(adm, "UserPowerToolMgt.aspx?UserPowerID=%s&ToolTypeID=2" % pid)
    page = adm.get(tools).text
    box = checks(page, "cblToolID")
    assert "保存成功" in message(post(adm, tools, {box["20"]: "20"}, page=page))
    # a user of this power sees only that menu
    post(adm, url(adm, "UserInfoMgt.aspx?UserPowerID=" + pid),
         {"txtUserName": "pu" + TOKEN, "txtPassword": "secret1", "RePass": "secret1", "txtEmail": "p@x.org"})
    uid = row_id(adm.get(url(adm, "UserInfoList.aspx?UserPowerID=" + pid)).text, "pu" + TOKEN, "UserInfoID")
    user = browser()
    user.cookies.set("UserInfoID", encrypt(uid), domain="127.0.0.1", path="/")
    menu = user.get(installed + "/Main/BasicMgt/SiteMenuList.aspx").text
    assert "/Main/BasicMgt/SiteMenuList.aspx" in menu and "/Main/BasicMgt/SqlDataMgt.aspx" not in menu
    assert "MiniMessage.aspx?MessageId=3" in user.get(installed + "/Main/BasicMgt/SqlDataMgt.aspx").url
    adm.get(url(adm, "UserInfoMgt.aspx?DelID=" + uid))
    r = adm.get(url(adm, "UserPowerMgt.aspx?PreDelID=" + pid))
    assert "删除成功" in message(r) and "Pow" + TOKEN not in text(r.text)
    r = adm.get(url(adm, "UserPowerMgt.aspx?DelID=" + pid))
    assert "删除成功" in message(r) and "Pow" + TOKEN not in r.text
    r = post(adm, url(adm, "UserPowerMgt.aspx"), {"txtUserPowerID": "20000", "txtPowerName": "Big", "txtPowerMemo": "m"})
    assert "抱歉，不可添加比您的权限大的序号。" in r.text


def test_site_information(adm):
    title = "About" + TOKEN
    r = post(adm, url(adm, "WebInfoMgt.aspx"), {"txtTitle": title, "txtContent": "About text"})
    assert "添加成功" in message(r)
    post(adm, url(adm, "WebInfoMgt.aspx"), {"txtTitle": title + "z", "txtContent": "More"})
    info = row_id(r.text, title, "UpdateID")
    r = post(adm, url(adm, "WebInfoMgt.aspx?UpdateID=" + info), {"txtTitle": title + "b"}, "$btnUpdate")
    assert "修改成功" in message(r)
    assert "About text" in adm.get(url(adm, "WebInfoMgt.aspx?UpdateID=" + info)).text
    r = adm.get(url(adm, "WebInfoMgt.aspx?UPOrdID=" + info))
    assert re.search(r"<td>1</td>", row(r.text, title + "b"))
    other = row_id(r.text, title + "z", "UpdateID")
    r = adm.get(url(adm, "WebInfoMgt.aspx?PreDelID=" + info))
    assert "删除成功" in message(r) and title + "b" not in text(r.text)
    for i in (info, other):
        r = adm.get(url(adm, "WebInfoMgt.aspx?DelID=" + i))
    assert "删除成功" in message(r) and title not in r.text


def test_backup_and_restore(adm, installed):
    mgt = url(adm, "SqlDataMgt.aspx")
    backups = os.path.join(MAIN_SRC, "SqlBackUp")
    if os.path.isdir(backups):  # the one-a-minute rule looks at the newest file
        for f in os.listdir(backups):
            os.utime(os.path.join(backups, f), (time.time() - 120, time.time() - 120))
    time.sleep(1 - time.time() % 1)  # a backup is named by its second: never the one a failed attempt took
    r = post(adm, mgt, button="$btnBackUp")
    assert "数据库备份成功" in message(r)
    assert "操作过于频繁" in message(post(adm, mgt, button="$btnBackUp"))
    newest = max(os.listdir(backups), key=lambda f: os.path.getmtime(os.path.join(backups, f)))[:-4]
    r = adm.get(mgt + "?DownID=" + newest, allow_redirects=False)
    assert r.headers["Location"].endswith("/Main/SqlBackUp/%s.rar" % newest)
    assert adm.get(r.headers["Location"]).content.startswith(b"SQLite format 3")
    for f in os.listdir(backups):
        os.utime(os.path.join(backups, f), (time.time() - 120, time.time() - 120))
    before = set(os.listdir(backups))
    time.sleep(1 - time.time() % 1)
    r = adm.get(mgt + "?ReID=" + newest)
    assert "数据库还原成功" in message(r)
    made = [f[:-4] for f in set(os.listdir(backups)) - before if f.endswith("_t.rar")]
    assert len(made) == 1 and made[0] in text(r.text)  # the database was backed up before the restore
    for name in (newest, made[0]):
        r = adm.get(mgt + "?DelID=" + name)
    assert "删除成功" in message(r) and newest not in text(r.text)
    assert "所选的记录不存在" in message(adm.get(mgt + "?DelID=none"))


def test_installed_parts(adm, installed):
    item = str(900 + int(TOKEN) % 99)
    post(adm, installed + "/Main/SysMgt/WebItemMgt.aspx", {"txtWebItemID": item, "txtItemName": "Part" + TOKEN, "txtItemClip": "Part" + TOKEN})
    r = adm.get(url(adm, "InstallList.aspx"))
    assert "已安装" in row(r.text, "Part" + TOKEN)
    r = post(adm, url(adm, "UnInstallMgt.aspx?WebItemID=" + item), button="$btnUninstall")
    assert "卸载成功" in message(r) and "已卸载" in row(r.text, "Part" + TOKEN)
    r = post(adm, url(adm, "UnInstallMgt.aspx?DelID=" + item), button="$btnDel")
    assert "删除成功" in message(r) and "Part" + TOKEN not in r.text
