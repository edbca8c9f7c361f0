"""AppPack part (/AppPack): its install wizard, the admin pages behind the licence, friend-link groups
and links, site maps and their sorts, the part's settings and the public pages."""
import os
import re
import subprocess
import uuid

import pytest

from conftest import ROOT, SQL_PORT, SA_PASSWORD, DB_NAME, browser, form_fields, submit_name

PART = "/AppPack"
CONFIG = os.path.join(ROOT, "009_ObtetroAppPack", "src", "Obtetro.config")


def text(page):
    return re.sub(r"\s+", " ", re.sub(r"<[^>]+>", " ", page))


def name_of(page, suffix):
    """The full posted name of the control whose name ends with $suffix."""
    names = re.findall(r'name="((?:[^"]*\$)?%s)"' % re.escape(suffix), page)
    assert names, suffix
    return names[0]


def post(session, url, page, values, button="btnSend", files=None):
    """Posts a Web Forms page back as a browser would: hidden fields, the given controls (by the
    end of their names) and the button."""
    data = form_fields(page)
    for tag in re.findall(r'<input[^>]*type="radio"[^>]*checked="checked"[^>]*>', page):
        data[re.search(r'name="([^"]*)"', tag).group(1)] = re.search(r'value="([^"]*)"', tag).group(1)
    for key, value in values.items():
        data[name_of(page, key)] = value
    name = name_of(page, button)
    data[name] = re.search(r'name="%s" value="([^"]*)"' % re.escape(name), page).group(1)
    return session.post(url, data=data, files=files, timeout=300)


def model_rows(model_id):
    """The rows sp_DataModelBind gives a page block, read through Mono's SqlClient as the site does."""
    code = ('var c = new System.Data.SqlClient.SqlConnection("server=127.0.0.1,%s;uid=sa;pwd=%s;database=%s"); c.Open();'
            'var r = new System.Data.SqlClient.SqlCommand("EXEC sp_DataModelBind @DefaultModelID=%d", c).ExecuteReader();'
            'while (r.Read()) print(r[0] + " " + r[1]);' % (SQL_PORT, SA_PASSWORD, DB_NAME, model_id))
    return subprocess.run(["csharp", "-r:System.Data", "-e", code], check=True, capture_output=True, text=True).stdout


def wizard_step(s, url, page, values, agree=False):
    data = form_fields(page)
    for key, value in values.items():
        data[[k for k in data if k.endswith("$" + key)][0]] = value
    if agree:
        data["Step2_1$cboIsAgree"] = "on"
    name, label = submit_name(page, suffix="$btnSend")
    data[name] = label
    return s.post(url, data=data, timeout=600)


@pytest.fixture(scope="module")
def apppack(installed):
    """The part installed through its own wizard (steps 1 to 4, then 6), unless it already is."""
    if not os.path.exists(CONFIG):
        s = browser()
        url = installed + PART + "/Install/Default.aspx"
        r = s.get(url, timeout=300)
        assert "环境检查" in r.text, r.text[-2000:]
        r = wizard_step(s, url, r.text, {})
        r = wizard_step(s, url, r.text, {}, agree=True)
        assert "AppPack.sql" in r.text
        r = wizard_step(s, url, r.text, {})
        r = wizard_step(s, url, r.text, {"txtSqlIP": "127.0.0.1," + SQL_PORT, "txtSqlUser": "sa",
                                         "txtSqlPass": SA_PASSWORD})
        assert "安装完成" in r.text, text(r.text)[-2000:]
        assert os.path.exists(CONFIG)
    return installed + PART


def add_group(admin, base, name):
    url = base + "/AppMgt/FLItemMgt.aspx"
    r = admin.get(url)
    r = post(admin, url, r.text, {"txtItemName": name, "ddlListOrder": "1"})
    assert "FLItemList.aspx" in r.url and "MessageId=51" in r.url, r.url
    return int(re.search(r'FLUnitList.aspx\?FLItemID=(\d+)">%s</a>' % re.escape(name), r.text).group(1))


def add_link(admin, base, group, name, link):
    url = base + "/AppMgt/FLUnitMgt.aspx?FLItemID=%d" % group
    r = admin.get(url)
    r = post(admin, url, r.text, {"txtLinkName": name, "txtLinkUrl": link, "rblTargetMode": "1",
                                  "ddlListOrder": "1"})
    assert "FLUnitList.aspx" in r.url and "MessageId=51" in r.url, r.url
    return int(re.search(r"<td>(\d+)</td>\s*<td>%s" % re.escape(name), r.text).group(1))


def add_map(admin, base, name):
    url = base + "/AppMgt/SMItemMgt.aspx"
    r = admin.get(url)
    r = post(admin, url, r.text, {"txtItemName": name, "txtItemInfo": name + " 说明", "rblSortStyle": "1",
                                  "ddlListOrder": "1"})
    assert "SMItemList.aspx" in r.url and "MessageId=51" in r.url, r.url
    return int(re.search(r'SMSortList.aspx\?SMItemID=(\d+)">%s</a>' % re.escape(name), r.text).group(1))


def add_sort(admin, base, item, name, parent=None, link=""):
    url = base + "/AppMgt/SMSortMgt.aspx?SMItemID=%d" % item + ("&SMSortID=%d" % parent if parent else "")
    r = admin.get(url)
    r = post(admin, url, r.text, {"txtSortName": name, "txtLinkUrl": link})
    assert "SMSortList.aspx" in r.url and "MessageId=51" in r.url, r.url
    return int(re.search(r"<td>(\d+)</td>\s*<td>-*%s" % re.escape(name), r.text).group(1))


@pytest.fixture(scope="module")
def links(apppack, admin):
    """A friend-link group with two links, made through the admin pages."""
    tag = uuid.uuid4().hex[:6]
    group = add_group(admin, apppack, "友链" + tag)
    first = add_link(admin, apppack, group, "甲" + tag, "http://a.example/" + tag)
    second = add_link(admin, apppack, group, "乙" + tag, "http://b.example/" + tag)
    return {"tag": tag, "group": group, "name": "友链" + tag, "first": first, "second": second}


@pytest.fixture(scope="module")
def sitemap(apppack, admin):
    """A site map with a sort and a child sort under it."""
    tag = uuid.uuid4().hex[:6]
    item = add_map(admin, apppack, "地图" + tag)
    parent = add_sort(admin, apppack, item, "大类" + tag, link="/Main/Default.aspx")
    child = add_sort(admin, apppack, item, "小类" + tag, parent=parent)
    return {"tag": tag, "item": item, "name": "地图" + tag, "parent": parent, "child": child}


def test_install_refuses_a_second_install(apppack):
    r = browser().get(apppack + "/Install/Default.aspx")
    assert r.url.endswith("/AppPack/MiniMessage.aspx")
    assert "禁止执行安装" in r.text


def test_admin_index_stops_at_the_licence(apppack, admin):
    r = admin.get(apppack + "/SysMgt/AdminIndex.aspx")
    assert "/AppPack/LicenseMgt/LicenseUp.aspx?MessageId=23" in r.url
    assert "尚未安装证书" in r.text
    # the part's own tool groups (CtrlSys/ToolTypeList), from its Tool rows and the administrator's rights
    assert "辅助管理" in r.text and "辅助设置" in r.text
    assert "/AppPack/AppMgt/FLItemList.aspx" in r.text and "/AppPack/BasicMgt/DefaultModelItem.aspx" in r.text


def test_visitor_is_refused_the_admin_pages(apppack):
    r = browser().get(apppack + "/AppMgt/FLItemList.aspx")
    assert "/Main/MiniMessage.aspx?MessageId=3" in r.url


def test_groups_edit_order_delete_restore(apppack, admin, links):
    base = apppack + "/AppMgt/"
    gid = add_group(admin, apppack, "临时" + links["tag"])
    url = base + "FLItemMgt.aspx?UpdateID=%d" % gid
    r = admin.get(url)
    assert 'value="临时%s"' % links["tag"] in r.text
    r = post(admin, url, r.text, {"txtItemName": "改名" + links["tag"]}, button="btnUpdate")
    assert "MessageId=52" in r.url and "改名" + links["tag"] in r.text
    order = lambda page: int(re.search(r"<td>(-?\d+) <a href=\"FLItemMgt.aspx\?UPOrdID=%d\"" % gid, page).group(1))
    before = order(r.text)
    r = admin.get(base + "FLItemMgt.aspx?UPOrdID=%d" % gid)
    assert "MessageId=52" in r.url and order(r.text) == before + 1
    # the list (sp_ListFLItemOrd) leaves a pre-deleted group out until it is restored
    r = admin.get(base + "FLItemMgt.aspx?PreDelID=%d" % gid)
    assert "MessageId=53" in r.url and "改名" + links["tag"] not in r.text
    r = admin.get(base + "FLItemMgt.aspx?NoDelID=%d" % gid)
    assert "MessageId=56" in r.url and "改名" + links["tag"] in r.text
    r = admin.get(base + "FLItemMgt.aspx?DelID=%d" % gid)
    assert "改名" + links["tag"] not in r.text


def test_links_list_edit_and_public_page(apppack, admin, links):
    base = apppack + "/AppMgt/"
    r = admin.get(base + "FLUnitList.aspx?FLItemID=%d" % links["group"])
    assert "甲" + links["tag"] in r.text and "乙" + links["tag"] in r.text and "新窗" in r.text
    url = base + "FLUnitMgt.aspx?FLItemID=%d&UpdateID=%d" % (links["group"], links["second"])
    r = admin.get(url)
    assert 'value="http://b.example/%s"' % links["tag"] in r.text and links["name"] in r.text
    r = post(admin, url, r.text, {"txtLinkName": "丙" + links["tag"], "rblTargetMode": "0"}, button="btnUpdate")
    assert "MessageId=52" in r.url and "丙" + links["tag"] in r.text

    r = browser().get(apppack + "/Service/FriendLink.aspx?FLItemID=%d" % links["group"])
    assert links["name"] in r.text
    assert '<a href="http://a.example/%s" target="_blank">甲%s</a>' % (links["tag"], links["tag"]) in r.text
    assert '<a href="http://b.example/%s" target="_self">丙%s</a>' % (links["tag"], links["tag"]) in r.text

    admin.get(base + "FLUnitMgt.aspx?FLItemID=%d&PreDelID=%d" % (links["group"], links["first"]))
    r = browser().get(apppack + "/Service/FriendLink.aspx?FLItemID=%d" % links["group"])
    assert "甲" + links["tag"] not in r.text and "丙" + links["tag"] in r.text
    admin.get(base + "FLUnitMgt.aspx?FLItemID=%d&NoDelID=%d" % (links["group"], links["first"]))


def test_links_need_a_group(apppack, admin):
    r = admin.get(apppack + "/AppMgt/FLUnitMgt.aspx")
    assert "/AppPack/MiniMessage.aspx?MessageId=4" in r.url and "参数错误" in r.text
    r = admin.get(apppack + "/AppMgt/FLUnitList.aspx")
    assert "/AppPack/MiniMessage.aspx?MessageId=4" in r.url


def test_maps_list_edit_and_order(apppack, admin, sitemap):
    base = apppack + "/AppMgt/"
    r = admin.get(base + "SMItemList.aspx")
    assert sitemap["name"] in r.text and "竖排" in r.text
    url = base + "SMItemMgt.aspx?UpdateID=%d" % sitemap["item"]
    r = admin.get(url)
    assert 'value="%s"' % sitemap["name"] in r.text
    r = post(admin, url, r.text, {"txtItemInfo": "新说明" + sitemap["tag"], "rblSortStyle": "0"}, button="btnUpdate")
    assert "MessageId=52" in r.url and "新说明" + sitemap["tag"] in r.text and "横排" in r.text


def test_sorts_tree_public_map_and_pre_delete_of_children(apppack, admin, sitemap):
    base = apppack + "/AppMgt/"
    r = admin.get(base + "SMSortList.aspx?SMItemID=%d" % sitemap["item"])
    assert "大类" + sitemap["tag"] in r.text and "--小类" + sitemap["tag"] in r.text
    url = base + "SMSortMgt.aspx?SMItemID=%d&UpdateID=%d" % (sitemap["item"], sitemap["child"])
    r = admin.get(url)
    assert 'value="小类%s"' % sitemap["tag"] in r.text
    r = post(admin, url, r.text, {"txtSortName": "子类" + sitemap["tag"], "txtLinkUrl": "/AppPack/Default.aspx"},
             button="btnUpdate")
    assert "MessageId=52" in r.url and "子类" + sitemap["tag"] in r.text

    public = apppack + "/Service/SiteMap.aspx?SMItemID=%d" % sitemap["item"]
    r = browser().get(public)
    assert sitemap["name"] in r.text
    assert '<a href="/Main/Default.aspx" target="_self">大类%s</a>' % sitemap["tag"] in r.text
    assert "href='/AppPack/Default.aspx' target='_self' >子类%s</a>" % sitemap["tag"] in r.text

    # pre-deleting the parent marks its child too (sp_PreDeleteSMSortChild); restoring brings both back
    r = admin.get(base + "SMSortMgt.aspx?SMItemID=%d&PreDelID=%d" % (sitemap["item"], sitemap["parent"]))
    assert "MessageId=53" in r.url and r.text.count("(已删除)") == 2
    r = browser().get(public)
    assert "大类" + sitemap["tag"] not in r.text and "子类" + sitemap["tag"] not in r.text
    r = admin.get(base + "SMSortMgt.aspx?SMItemID=%d&NoDelID=%d" % (sitemap["item"], sitemap["parent"]))
    assert "MessageId=56" in r.url and "(已删除)" not in r.text


def test_sort_delete_takes_the_children(apppack, admin, sitemap):
    base = apppack + "/AppMgt/"
    top = add_sort(admin, apppack, sitemap["item"], "去" + sitemap["tag"])
    add_sort(admin, apppack, sitemap["item"], "随" + sitemap["tag"], parent=top)
    r = admin.get(base + "SMSortMgt.aspx?SMItemID=%d&DelID=%d" % (sitemap["item"], top))
    assert "MessageId=53" in r.url
    assert "去" + sitemap["tag"] not in r.text and "随" + sitemap["tag"] not in r.text
    assert "大类" + sitemap["tag"] in r.text


def test_sorts_need_a_map(apppack, admin):
    r = admin.get(apppack + "/AppMgt/SMSortMgt.aspx")
    assert "/AppPack/MiniMessage.aspx?MessageId=4" in r.url and "参数错误" in r.text


def test_site_menu_from_a_map_and_a_group(apppack, admin, links, sitemap):
    url = apppack + "/BasicMgt/SiteMenuItem.aspx"
    r = admin.get(url)
    assert links["name"] in r.text and sitemap["name"] in r.text
    data = form_fields(r.text)
    data["FLItemID"] = str(links["group"])
    data["btnAdd"] = "添加到菜单"
    r = admin.post(url, data=data)
    assert "/AppPack/BasicMgt/SiteMenuMgt.aspx?MessageId=51&UpdateID=" in r.url
    assert 'value="%s"' % links["name"] in r.text and "/Service/FriendLink.aspx?FLItemID=%d" % links["group"] in r.text


def test_model_style_add(apppack, admin, links):
    url = apppack + "/BasicMgt/ModelStyleMgt.aspx"
    r = admin.get(url)
    code = "[{LinkName}%s]" % links["tag"]
    r = post(admin, url, r.text, {"txtStyleNo": "7", "txtStyleCode": code, "txtTableColumn": "LinkName"},
             files={name_of(r.text, "StyleIcon"): ("", b"")})
    assert "ModelStyleList.aspx?MessageId=51" in r.url
    assert "{LinkName}%s" % links["tag"] in r.text


def test_block_bound_to_a_group_shows_on_the_front_page(apppack, admin, links):
    url = apppack + "/BasicMgt/DefaultModelItem.aspx"
    r = admin.get(url)
    assert links["name"] in r.text
    data = form_fields(r.text)
    data["FLItemID"] = str(links["group"])
    data["btnAdd"] = "绑定到页面"
    r = admin.post(url, data=data)
    assert "/AppPack/BasicMgt/DefaultModelMgt.aspx?MessageId=51&ModelMode=4&UpdateID=" in r.url, r.url
    assert 'value="%s"' % links["name"] in r.text
    model = int(re.search(r"UpdateID=(\d+)", r.url).group(1))
    # the binding rewrote sp_DataModelBind: the block now reads the group's links
    rows = model_rows(model)
    assert "甲%s http://a.example/%s" % (links["tag"], links["tag"]) in rows
    if os.path.exists(os.path.join(ROOT, "005_ObtetroMain", "src", "Default.aspx")):
        r = browser().get(apppack.replace(PART, "") + "/Main/Default.aspx")
        assert "http://a.example/%s" % links["tag"] in r.text and "甲" + links["tag"] in r.text
    # the block's settings, edited through the part's DefaultModelMgt, keep the binding
    url = apppack + "/BasicMgt/DefaultModelMgt.aspx?ModelMode=4&UpdateID=%d" % model
    r = admin.get(url)
    r = post(admin, url, r.text, {"txtModelName": "链接块" + links["tag"], "rboClassType": "1", "txtBindCon": "2"},
             button="btnUpdate", files={name_of(r.text, "ImgUp"): ("", b"")})
    assert "/Main/BasicMgt/DefaultModelList.aspx?MessageId=52" in r.url, r.url
    assert "http://a.example/%s" % links["tag"] in model_rows(model)


def test_block_editor_needs_a_mode(apppack, admin):
    r = admin.get(apppack + "/BasicMgt/DefaultModelMgt.aspx")
    assert "/AppPack/MiniMessage.aspx?MessageId=4" in r.url and "参数错误" in r.text


def test_common_pages(apppack):
    visitor = browser()
    r = visitor.get(apppack + "/MiniDefault.aspx")
    assert r.url.endswith("/Main/MiniDefault.aspx")
    r = visitor.get(apppack + "/MiniMessage.aspx?MessageId=4")
    assert "参数错误" in r.text and "Powered by" in r.text
    r = visitor.get(apppack + "/Message.aspx?MessageId=4")
    assert "参数错误" in r.text
    r = visitor.get(apppack + "/Default.aspx")
    assert "/AppPack/Service/SiteMap.aspx" in r.text
    r = visitor.get(apppack + "/_Ajax.aspx?AjaxTemplate=SiteGeneral/PageTool")
    assert r.status_code == 200 and "共 0 条" in r.text
    r = visitor.get(apppack + "/_Ajax.aspx?AjaxTemplate=/Main/MiniCtrl/MiniHead")
    assert '<div id="AjaxCallBackForm"></div>' in r.text
