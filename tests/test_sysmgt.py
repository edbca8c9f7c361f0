"""Main's system settings (/Main/SysMgt): tools, tool groups, CSS items, icons, messages, site codes,
skins and parts, driven over HTTP behind the licence with the administrator's cookie."""
import html
import re

import pytest

from conftest import form_fields, submit_name

M = "/Main/SysMgt/"
JPG = b"\xff\xd8\xff\xe0 sample \xff\xd9"  # the code checks the file's extension only


def message(page):
    """The text the master shows for ?MessageId=..."""
    found = re.search(r'id="ctl00_lblMessage">([^<]*)<', page)
    return html.unescape(found.group(1)) if found else None


def send(s, url, values, button="$btnSend", files=None):
    """GET the form, then post it as a browser does (disabled fields are not sent)."""
    page = s.get(url, timeout=120).text
    data = form_fields(page)
    for tag in re.findall(r"<input[^>]*disabled[^>]*>", page):
        data.pop(html.unescape(re.search(r'name="([^"]*)"', tag).group(1)), None)
    for key, value in values.items():
        # text boxes are in data already; selects and radio lists are found by their name
        names = [k for k in data if k.endswith("$" + key)] or re.findall(r'name="([^"]*\$' + key + ')"', page)
        data[names[0]] = value
    name, label = submit_name(page, suffix=button)
    data[name] = label
    return s.post(url, data=data, files=files, timeout=120)


def go(s, path):
    return s.get(path, timeout=120)


def row(page, first_cell):
    """The cells of the list row whose first cell is first_cell, or None."""
    found = re.search(r"<tr><td>" + re.escape(str(first_cell)) + r"</td>(.*?)</tr>", page, re.S)
    return re.findall(r"<td>(.*?)</td>", found.group(1), re.S) if found else None


@pytest.fixture
def site(admin, installed):
    return admin, installed + M


# 1. Tools ----------------------------------------------------------------------------------

def test_tool_add_edit_predelete_delete(site):
    s, b = site
    go(s, b + "ToolMgt.aspx?ToolTypeID=1&DelID=98")
    r = send(s, b + "ToolMgt.aspx?ToolTypeID=1", {"txtToolID": "98", "txtToolName": "测试功能", "txtToolUrl": "/SysMgt/T.aspx"})
    assert "ToolList.aspx" in r.url and message(r.text) == "添加成功！"
    assert row(r.text, 98)[:2] == ["测试功能", "/SysMgt/T.aspx"]
    r = send(s, b + "ToolMgt.aspx?ToolTypeID=1&UpdateID=98", {"txtToolName": "改名功能", "rblIsShow": "False"}, "$btnUpdate")
    assert message(r.text) == "修改成功！"
    assert row(r.text, 98)[0] == "改名功能" and row(r.text, 98)[4] == "False"
    r = go(s, b + "ToolMgt.aspx?ToolTypeID=1&PreDelID=98")
    assert message(r.text) == "删除成功！" and row(r.text, 98)[5] == "1"
    r = go(s, b + "ToolMgt.aspx?ToolTypeID=1&DelID=98")
    assert message(r.text) == "删除成功！" and row(r.text, 98) is None


def test_seeded_tool_saved_unchanged_keeps_its_order(site):
    s, b = site
    before = row(go(s, b + "ToolList.aspx?ToolTypeID=6").text, 59)
    r = send(s, b + "ToolMgt.aspx?ToolTypeID=6&UpdateID=59", {}, "$btnUpdate")
    assert message(r.text) == "修改成功！" and row(r.text, 59) == before


def test_tool_checks_its_id(site):
    s, b = site
    r = send(s, b + "ToolMgt.aspx?ToolTypeID=1", {"txtToolID": "abc", "txtToolName": "x", "txtToolUrl": "/x"})
    assert message(r.text) == "工具ID格式不正确，请重新填写。"
    assert row(r.text, 1)[0] == "管理首页"


def test_tool_pages_need_a_tool_group(site):
    s, b = site
    for page in ("ToolList.aspx", "ToolMgt.aspx"):
        r = go(s, b + page)
        assert r.url.endswith("/Main/MiniMessage.aspx?MessageId=4")


# 2. Tool groups ----------------------------------------------------------------------------

def test_tool_group_add_edit_predelete_delete(site):
    s, b = site
    go(s, b + "ToolTypeMgt.aspx?DelID=97")
    r = send(s, b + "ToolTypeMgt.aspx", {"txtToolTypeID": "97", "txtToolTypeName": "测试功能组"})
    assert "ToolTypeList.aspx" in r.url and message(r.text) == "添加成功！"
    assert row(r.text, 97)[0].endswith(">测试功能组</a>")
    r = send(s, b + "ToolTypeMgt.aspx?UpdateID=97", {"txtToolTypeName": "改名功能组"}, "$btnUpdate")
    assert message(r.text) == "修改成功！" and "改名功能组" in row(r.text, 97)[0]
    # The group's own tool list is reached from its row.
    assert "添加功能" in go(s, b + "ToolList.aspx?ToolTypeID=97").text
    r = go(s, b + "ToolTypeMgt.aspx?PreDelID=97")
    assert message(r.text) == "删除成功！" and row(r.text, 97) is None
    r = go(s, b + "ToolTypeMgt.aspx?DelID=97")
    assert message(r.text) == "删除成功！"


def test_tool_group_checks_its_id(site):
    s, b = site
    r = send(s, b + "ToolTypeMgt.aspx", {"txtToolTypeID": "1", "txtToolTypeName": "x"})
    assert message(r.text) == "类型ID已经存在，请换一个。"


# 3. CSS items and their properties per skin -------------------------------------------------

def test_css_item_add_order_edit_delete(site):
    s, b = site
    go(s, b + "CssItemMgt.aspx?DelID=90")
    r = send(s, b + "CssItemMgt.aspx", {"txtCssItemID": "90", "txtItemName": "测试项目", "txtHtmlCode": "td.t & a"})
    assert "CssItemList.aspx" in r.url and message(r.text) == "添加成功！"
    assert row(r.text, 90)[:3] == ["测试项目", "td.t &amp; a", "0"]
    r = go(s, b + "CssItemMgt.aspx?UPOrdID=90")
    assert message(r.text) == "修改成功！" and row(r.text, 90)[2] == "1"
    r = go(s, b + "CssItemMgt.aspx?DNOrdID=90")
    assert row(r.text, 90)[2] == "0"
    r = send(s, b + "CssItemMgt.aspx?UpdateID=90", {"txtItemName": "改名项目"}, "$btnUpdate")
    assert message(r.text) == "修改成功！" and row(r.text, 90)[0] == "改名项目"
    r = go(s, b + "CssItemMgt.aspx?DelID=90")
    assert message(r.text) == "删除成功！" and row(r.text, 90) is None


def test_css_item_id_must_be_a_number(site):
    s, b = site
    r = send(s, b + "CssItemMgt.aspx", {"txtCssItemID": "x", "txtItemName": "x", "txtHtmlCode": "x"})
    assert message(r.text) == "操作失败，请稍后重试。"


# 7. Skins ----------------------------------------------------------------------------------

def skin_files(page, big, tiny):
    names = re.findall(r'name="([^"]*(?:BigFileImg|TinyFileImg))"', page)
    return {names[0]: big, names[1]: tiny}


def add_skin(s, b, name, ext="jpg"):
    url = b + "SiteSkinMgt.aspx"
    page = s.get(url, timeout=120).text
    return send(s, url, {"txtSkinName": name, "txtSkinVersion": "T1"},
                files=skin_files(page, ("b." + ext, JPG), ("t." + ext, JPG)))


def skin_id(page, name):
    found = re.search(r"<tr><td>(\d+)</td><td>[^\n]*\n<td>" + re.escape(name) + "</td>", page)
    return found and int(found.group(1))


def drop_skins(s, b, name):
    while True:
        sid = skin_id(go(s, b + "SiteSkinList.aspx").text, name)
        if not sid:
            return
        s.get(b + "SiteSkinMgt.aspx?DelID=%d" % sid, allow_redirects=False, timeout=120)


def test_skin_add_with_samples_edit_order_predelete_delete(site, installed):
    s, b = site
    drop_skins(s, b, "测试皮肤")
    drop_skins(s, b, "改名皮肤")
    r = add_skin(s, b, "测试皮肤")
    assert "SiteSkinList.aspx" in r.url and message(r.text) == "添加成功！"
    sid = skin_id(r.text, "测试皮肤")
    assert row(r.text, sid)[2:4] == ["T1", "0"]
    assert s.get(installed + "/Main/SiteSkin/%d/Sample_T.jpg" % sid, timeout=60).content == JPG
    page = s.get(b + "SiteSkinMgt.aspx?UpdateID=%d" % sid, timeout=120).text
    assert "/Main/SiteSkin/%d/Sample_B.jpg" % sid in page
    r = send(s, b + "SiteSkinMgt.aspx?UpdateID=%d" % sid, {"txtSkinName": "改名皮肤"}, "$btnUpdate",
             files=skin_files(page, ("", b""), ("", b"")))
    assert message(r.text) == "修改成功！" and row(r.text, sid)[1] == "改名皮肤"
    send(s, b + "SiteSkinMgt.aspx?UpdateID=%d" % sid, {}, "$btnUpdate", files=skin_files(page, ("b.jpg", JPG + b"2"), ("", b"")))
    assert s.get(installed + "/Main/SiteSkin/%d/Sample_B.jpg" % sid, timeout=60).content == JPG + b"2"  # the big sample alone is saved
    order = int(row(r.text, sid)[4])
    r = go(s, b + "SiteSkinMgt.aspx?UPOrdID=%d" % sid)
    assert int(row(r.text, sid)[4]) == order + 1
    r = go(s, b + "SiteSkinMgt.aspx?PreDelID=%d" % sid)
    assert message(r.text) == "删除成功！" and "NoDelID=%d" % sid in row(r.text, sid)[-1]
    r = go(s, b + "SiteSkinMgt.aspx?NoDelID=%d" % sid)
    assert message(r.text) == "恢复成功！" and row(r.text, sid)[1] == "改名皮肤"
    r = s.get(b + "SiteSkinMgt.aspx?DelID=%d" % sid, allow_redirects=False, timeout=120)
    assert r.headers["Location"] == "/Main/BasicMgt/SiteSkinItem.aspx?MessageId=53"
    assert row(go(s, b + "SiteSkinList.aspx").text, sid) is None


def test_skin_samples_must_be_jpg(site):
    s, b = site
    drop_skins(s, b, "PNG皮肤")
    r = add_skin(s, b, "PNG皮肤", "png")
    assert r.history[0].headers["Location"] == "/Main/BasicMgt/CssImgUp.aspx?MessageId=22&MessWord=jpg"
    assert message(r.text) == "文件格式不正确，只允许上传jpg格式的文件。"
    drop_skins(s, b, "PNG皮肤")


def prop_id(page, name):
    found = re.search(r"<tr><td>(\d+)</td><td>" + re.escape(name) + "</td>", page)
    return found and int(found.group(1))


def test_css_properties_per_skin_and_clone_to_new_skin(site):
    s, b = site
    go(s, b + "CssItemMgt.aspx?DelID=91")
    send(s, b + "CssItemMgt.aspx", {"txtCssItemID": "91", "txtItemName": "属性测试项目", "txtHtmlCode": "td.c"})
    while prop_id(go(s, b + "CssItemPropertyList.aspx?SiteSkinID=1").text, "测试颜色"):
        go(s, b + "CssItemPropertyMgt.aspx?SiteSkinID=1&DelID=%d" % prop_id(go(s, b + "CssItemPropertyList.aspx?SiteSkinID=1").text, "测试颜色"))
    r = send(s, b + "CssItemPropertyMgt.aspx?SiteSkinID=1",
             {"ddlCssItem": "91", "txtPropertyName": "测试颜色", "txtPropertyValue": "[c]", "txtFormName": "txtC",
              "txtFormCode": "color:{0}", "txtCodeValue": "#000", "txtDefaultValue": "#fff"})
    assert "CssItemPropertyList.aspx" in r.url and message(r.text) == "添加成功！"
    pid = prop_id(r.text, "测试颜色")
    assert row(r.text, pid)[1:7] == ["[c]", "txtC", "color:{0}", "#000", "#fff", "0"]
    r = send(s, b + "CssItemPropertyMgt.aspx?SiteSkinID=1&UpdateID=%d" % pid, {"txtCodeValue": "#123"}, "$btnUpdate")
    assert message(r.text) == "修改成功！" and row(r.text, pid)[4] == "#123"
    r = go(s, b + "CssItemPropertyMgt.aspx?SiteSkinID=1&UPOrdID=%d" % pid)
    assert row(r.text, pid)[6] == "1"
    # A new skin has no properties yet: its list offers to copy those of another skin.
    drop_skins(s, b, "克隆皮肤")
    sid = skin_id(add_skin(s, b, "克隆皮肤").text, "克隆皮肤")
    url = b + "CssItemPropertyList.aspx?SiteSkinID=%d" % sid
    assert prop_id(go(s, url).text, "测试颜色") is None
    r = send(s, url, {"ddlSiteSkin": "1"})
    assert message(r.text) == "设置成功！" and "复制" not in r.text
    copy = prop_id(r.text, "测试颜色")
    assert copy != pid and row(r.text, copy)[4] == "#123"
    drop_skins(s, b, "克隆皮肤")
    r = go(s, b + "CssItemPropertyMgt.aspx?SiteSkinID=1&DelID=%d" % pid)
    assert message(r.text) == "删除成功！" and prop_id(r.text, "测试颜色") is None
    go(s, b + "CssItemMgt.aspx?DelID=91")


def test_css_properties_need_a_skin(site):
    s, b = site
    for page in ("CssItemPropertyList.aspx", "CssItemPropertyMgt.aspx"):
        assert go(s, b + page).url.endswith("/Main/MiniMessage.aspx?MessageId=4")


# 4. Icons ----------------------------------------------------------------------------------

def icon_id(page, name):
    found = re.search(r"<tr><td>(\d+)</td><td>[^<]*</td><td>" + re.escape(name) + "</td>", page)
    return found and int(found.group(1))


def test_icon_add_is_offered_to_tools_edit_delete(site):
    s, b = site
    while icon_id(go(s, b + "IconList.aspx").text, "测试图标"):
        go(s, b + "IconMgt.aspx?DelID=%d" % icon_id(go(s, b + "IconList.aspx").text, "测试图标"))
    r = send(s, b + "IconMgt.aspx", {"txtIconType": "功能", "txtIconName": "测试图标", "txtIconFile": "97"})
    assert "IconList.aspx" in r.url and message(r.text) == "添加成功！"
    iid = icon_id(r.text, "测试图标")
    assert row(r.text, iid)[:3] == ["功能", "测试图标", "97"]
    # Tools and tool groups pick their icon from this list.
    assert '<option value="97">测试图标</option>' in go(s, b + "ToolMgt.aspx?ToolTypeID=1").text
    assert '<option value="97">测试图标</option>' in go(s, b + "ToolTypeMgt.aspx").text
    r = send(s, b + "IconMgt.aspx?UpdateID=%d" % iid, {"txtIconFile": "96"}, "$btnUpdate")
    assert message(r.text) == "修改成功！" and row(r.text, iid)[2] == "96"
    r = go(s, b + "IconMgt.aspx?DelID=%d" % iid)
    assert message(r.text) == "删除成功！" and row(r.text, iid) is None


# 5. Messages -------------------------------------------------------------------------------

def test_message_add_is_shown_by_id_edit_delete(site):
    s, b = site
    go(s, b + "MessageSetMgt.aspx?DelID=9001")
    r = send(s, b + "MessageSetMgt.aspx", {"txtMessageSetID": "9001", "txtContent": "测试提示{0}", "txtMemo": "备注",
                                           "ddlIcon": "6", "rblMessageType": "2"})
    assert "MessageSetList.aspx" in r.url and message(r.text) == "添加成功！"
    assert row(r.text, 9001) == ["测试提示{0}", "备注", "6", "2", row(r.text, 9001)[4]]
    assert message(go(s, b + "MessageSetList.aspx?MessageId=9001&MessWord=abc").text) == "测试提示abc"
    r = send(s, b + "MessageSetMgt.aspx?UpdateID=9001", {"txtContent": "改过的提示{0}"}, "$btnUpdate")
    assert message(r.text) == "修改成功！" and row(r.text, 9001)[0] == "改过的提示{0}"
    r = go(s, b + "MessageSetMgt.aspx?DelID=9001")
    assert message(r.text) == "删除成功！" and row(r.text, 9001) is None
    assert message(go(s, b + "MessageSetList.aspx?MessageId=9001").text) == "错误！"


def test_message_id_must_be_a_new_number(site):
    s, b = site
    for bad in ("x", "1"):
        r = send(s, b + "MessageSetMgt.aspx", {"txtMessageSetID": bad, "txtContent": "x"})
        assert message(r.text) == "操作失败，请稍后重试。"
    assert row(r.text, 1)[0] == "操作失败，请稍后重试。"


# 6. Site codes -----------------------------------------------------------------------------

def code_id(page, name):
    found = re.search(r"<tr><td>(\d+)</td><td>\d+</td><td>" + re.escape(name) + "</td>", page)
    return found and int(found.group(1))


def test_site_code_add_edit_delete(site):
    s, b = site
    while code_id(go(s, b + "SiteCodeList.aspx?WebItemID=0").text, "测试代码"):
        go(s, b + "SiteCodeMgt.aspx?DelID=%d" % code_id(go(s, b + "SiteCodeList.aspx?WebItemID=0").text, "测试代码"))
    r = send(s, b + "SiteCodeMgt.aspx?WebItemID=0", {"txtSiteCodeNo": "90", "txtCodeName": "测试代码",
                                                    "txtCodeBody": "body ©", "txtDefaultCode": "d", "rblOpenStatus": "1"})
    assert "SiteCodeList.aspx" in r.url and "WebItemID=0" in r.url and message(r.text) == "添加成功！"
    cid = code_id(r.text, "测试代码")
    assert row(r.text, cid)[:4] == ["90", "测试代码", "开启", "否"]
    page = go(s, b + "SiteCodeMgt.aspx?UpdateID=%d&WebItemID=0" % cid).text
    assert "\nbody ©</textarea>" in html.unescape(page)
    r = send(s, b + "SiteCodeMgt.aspx?UpdateID=%d&WebItemID=0" % cid, {"rblOpenStatus": "0", "rblIsRule": "1"}, "$btnUpdate")
    assert message(r.text) == "修改成功！" and row(r.text, cid)[2:4] == ["关闭", "是"]
    r = go(s, b + "SiteCodeMgt.aspx?DelID=%d" % cid)
    assert message(r.text) == "删除成功！" and code_id(go(s, b + "SiteCodeList.aspx").text, "测试代码") is None


def test_site_code_number_must_be_a_number(site):
    s, b = site
    r = send(s, b + "SiteCodeMgt.aspx", {"txtSiteCodeNo": "x", "txtCodeName": "坏代码"})
    assert message(r.text) == "操作失败，请稍后重试。" and code_id(r.text, "坏代码") is None


# 8. Parts ----------------------------------------------------------------------------------

def test_part_add_order_edit_predelete_restore_delete(site):
    s, b = site
    go(s, b + "WebItemMgt.aspx?DelID=95")
    r = send(s, b + "WebItemMgt.aspx", {"txtWebItemID": "95", "txtItemName": "测试部分", "txtItemClip": "TestPart"})
    assert "WebItemList.aspx" in r.url and message(r.text) == "添加成功！"
    assert row(r.text, 95)[:5] == ["测试部分", "TestPart", row(r.text, 95)[2], "是", "是"]
    order = int(row(r.text, 95)[2])
    assert int(row(go(s, b + "WebItemMgt.aspx?UPOrdID=95").text, 95)[2]) == order + 1
    r = send(s, b + "WebItemMgt.aspx?UpdateID=95", {"txtItemName": "改名部分"}, "$btnUpdate")
    assert message(r.text) == "修改成功！" and row(r.text, 95)[0] == "改名部分"
    r = go(s, b + "WebItemMgt.aspx?PreDelID=95")
    assert message(r.text) == "删除成功！" and "NoDelID=95" in r.text
    r = go(s, b + "WebItemMgt.aspx?NoDelID=95")
    assert message(r.text) == "恢复成功！" and "PreDelID=95" in r.text
    r = go(s, b + "WebItemMgt.aspx?DelID=95")
    assert message(r.text) == "删除成功！" and row(r.text, 95) is None


def test_part_id_must_be_a_number(site):
    s, b = site
    r = send(s, b + "WebItemMgt.aspx", {"txtWebItemID": "x", "txtItemName": "x", "txtItemClip": "x"})
    assert r.url.endswith("WebItemMgt.aspx?MessageId=13&MessWord=%E5%BA%8F%E5%8F%B7")
    assert message(r.text) == "序号格式不正确，请重新填写。"
