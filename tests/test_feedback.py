"""FeedBack part (/FeedBack): its install wizard, the admin pages behind the licence, items, types,
objects, visitors' messages and the public pages."""
import os
import re
import uuid

import pytest

from conftest import ROOT, SQL_PORT, SA_PASSWORD, browser, form_fields, submit_name

PART = "/FeedBack"
CONFIG = os.path.join(ROOT, "008_ObtetroFeedBack", "src", "Obtetro.config")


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
    for key, value in values.items():
        data[name_of(page, key)] = value
    name = name_of(page, button)
    data[name] = re.search(r'name="%s" value="([^"]*)"' % re.escape(name), page).group(1)
    return session.post(url, data=data, files=files, timeout=300)


def checkbox_for(page, label):
    """The name and value of the checkbox (of a CheckBoxList) whose label is this text."""
    for cid, name, value, lab in re.findall(r'<input id="([^"]*)" type="checkbox" name="([^"]*)" value="([^"]*)" /><label for="\1">([^<]*)</label>', page):
        if lab == label:
            return name, value
    raise AssertionError(label)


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
def feedback(installed):
    """The part installed through its own wizard (steps 1 to 4, then 6), unless it already is."""
    if not os.path.exists(CONFIG):
        s = browser()
        url = installed + PART + "/Install/Default.aspx"
        r = s.get(url, timeout=300)
        assert "环境检查" in r.text, r.text[-2000:]
        r = wizard_step(s, url, r.text, {})
        r = wizard_step(s, url, r.text, {}, agree=True)
        assert "FeedBack.sql" in r.text
        r = wizard_step(s, url, r.text, {})
        r = wizard_step(s, url, r.text, {"txtSqlIP": "127.0.0.1," + SQL_PORT, "txtSqlUser": "sa",
                                         "txtSqlPass": SA_PASSWORD})
        assert "安装完成" in r.text, text(r.text)[-2000:]
        assert os.path.exists(CONFIG)
    return installed + PART


def add_object(admin, base, name):
    url = base + "/FBMgt/FBObjectMgt.aspx"
    r = admin.get(url)
    r = post(admin, url, r.text, {"txtObjectName": name, "ddlListOrder": "1"})
    assert "MessageId=51" in r.url
    row = re.search(r"<td>(\d+)</td>\s*<td>%s</td>" % re.escape(name), r.text)
    return int(row.group(1))


def add_item(admin, base, name, objects=()):
    url = base + "/FBMgt/FBItemMgt.aspx"
    page = admin.get(url).text
    data = form_fields(page)
    for key, value in {"txtItemName": name, "txtItemInfo": name + " 说明", "rblStatus": "1", "ddlListOrder": "1"}.items():
        data[name_of(page, key)] = value
    for label in objects:
        box, value = checkbox_for(page, label)
        data[box] = value
    button, label = submit_name(page, suffix="$btnSend")
    data[button] = label
    r = admin.post(url, data=data, timeout=300)
    assert "FBItemList.aspx" in r.url and "MessageId=51" in r.url, r.url
    return int(re.search(r'FBTopicList.aspx\?FBItemID=(\d+)">%s</a>' % re.escape(name), r.text).group(1))


def add_type(admin, base, item_id, name):
    url = base + "/FBMgt/FBTypeMgt.aspx?FBItemID=%d" % item_id
    r = admin.get(url)
    r = post(admin, url, r.text, {"txtTypeName": name, "ddlListOrder": "1"})
    assert "MessageId=51" in r.url and name in r.text
    return int(re.search(r"FBTypeID=(\d+)\">%s</a>" % re.escape(name), r.text).group(1))


@pytest.fixture(scope="module")
def item(feedback, admin):
    """An item with one object and one type, made through the admin pages."""
    tag = uuid.uuid4().hex[:6]
    obj = "对象" + tag
    obj_id = add_object(admin, feedback, obj)
    item_id = add_item(admin, feedback, "项目" + tag, objects=[obj])
    type_id = add_type(admin, feedback, item_id, "建议" + tag)
    return {"tag": tag, "id": item_id, "name": "项目" + tag, "object": obj, "object_id": obj_id,
            "type": "建议" + tag, "type_id": type_id}


def test_install_refuses_a_second_install(feedback):
    r = browser().get(feedback + "/Install/Default.aspx")
    assert r.url.endswith("/FeedBack/MiniMessage.aspx")
    assert "禁止执行安装" in r.text


def test_admin_index_stops_at_the_licence(feedback, admin):
    r = admin.get(feedback + "/SysMgt/AdminIndex.aspx")
    assert "/FeedBack/LicenseMgt/LicenseUp.aspx?MessageId=23" in r.url
    assert "尚未安装证书" in r.text
    # the part's own menu, from its Tool rows and the administrator's rights
    assert "反馈管理" in r.text and "/FeedBack/FBMgt/FBItemList.aspx" in r.text


def test_visitor_is_refused_the_admin_pages(feedback):
    r = browser().get(feedback + "/FBMgt/FBItemList.aspx")
    assert "/Main/MiniMessage.aspx?MessageId=3" in r.url
    forged = browser()
    forged.cookies.set("UserInfoID", "not-a-cookie", domain="127.0.0.1", path="/")
    r = forged.get(feedback + "/FBMgt/FBItemList.aspx")
    assert "/Main/MiniMessage.aspx?MessageId=3" in r.url and r.status_code == 200


def test_objects_edit_delete_restore(feedback, admin, item):
    base = feedback + "/FBMgt/"
    oid = add_object(admin, feedback, "临时" + item["tag"])
    r = admin.get(base + "FBObjectMgt.aspx?UpdateID=%d" % oid)
    assert 'value="临时%s"' % item["tag"] in r.text
    r = post(admin, base + "FBObjectMgt.aspx?UpdateID=%d" % oid, r.text,
             {"txtObjectName": "改名" + item["tag"], "ddlListOrder": "1"}, button="btnUpdate")
    assert "MessageId=52" in r.url and "改名" + item["tag"] in r.text
    r = admin.get(base + "FBObjectMgt.aspx?PreDelID=%d" % oid)
    assert "MessageId=53" in r.url and "FBObjectMgt.aspx?NoDelID=%d" % oid in r.text
    r = admin.get(base + "FBObjectMgt.aspx?NoDelID=%d" % oid)
    assert "MessageId=56" in r.url and "FBObjectMgt.aspx?PreDelID=%d" % oid in r.text
    r = admin.get(base + "FBObjectMgt.aspx?DelID=%d" % oid)
    assert "改名" + item["tag"] not in r.text


def test_items_list_edit_and_order(feedback, admin, item):
    base = feedback + "/FBMgt/"
    r = admin.get(base + "FBItemList.aspx")
    assert item["name"] in r.text
    url = base + "FBItemMgt.aspx?UpdateID=%d" % item["id"]
    r = admin.get(url)
    assert 'value="%s"' % item["name"] in r.text and 'checked="checked"' in r.text
    before = admin.get(base + "FBItemList.aspx").text
    order = lambda page: int(re.search(r"<td>(-?\d+) <a href=\"FBItemMgt.aspx\?UPOrdID=%d\"" % item["id"], page).group(1))
    r = admin.get(base + "FBItemMgt.aspx?UPOrdID=%d" % item["id"])
    assert "MessageId=52" in r.url and order(r.text) == order(before) + 1


def test_types_list_and_missing_item(feedback, admin, item):
    r = admin.get(feedback + "/FBMgt/FBTypeList.aspx?FBItemID=%d" % item["id"])
    assert item["type"] in r.text
    r = admin.get(feedback + "/FBMgt/FBTypeMgt.aspx")
    assert "/FeedBack/MiniMessage.aspx?MessageId=4" in r.url and "参数错误" in r.text


def test_visitor_posts_and_admin_replies(feedback, admin, item):
    visitor = browser()
    url = feedback + "/Topic/TopicPost.aspx?S=%d" % item["id"]
    r = visitor.get(url)
    assert item["type"] in r.text and item["object"] in r.text and item["name"] in r.text
    matter = "留言内容" + item["tag"]
    r = post(visitor, url, r.text, {"rblFBTypeID": str(item["type_id"]), "ddlFBObjectID": str(item["object_id"]),
                                   "txtMatter": matter, "txtSendUser": "访客" + item["tag"]})
    assert "MessageId=10303" in r.url and "提交成功" in r.text

    r = admin.get(feedback + "/FBMgt/FBTopicList.aspx?FBItemID=%d" % item["id"])
    assert matter in r.text and item["type"] in r.text and "未回复" in r.text
    topic = int(re.search(r"ReID=(\d+)", r.text).group(1))
    listed = admin.get(feedback + "/FBMgt/FBTopicList.aspx?FBItemID=%d&FBTypeID=%d" % (item["id"], item["type_id"]))
    assert matter in listed.text
    listed = admin.get(feedback + "/FBMgt/FBTopicList.aspx?FBItemID=%d&FBTypeID=%d" % (item["id"], item["type_id"] + 100000))
    assert matter not in listed.text
    url = feedback + "/FBMgt/FBTopicMgt.aspx?FBItemID=%d&ReID=%d" % (item["id"], topic)
    r = admin.get(url)
    assert matter in r.text and item["object"] in r.text
    r = post(admin, url, r.text, {"txtReMatter": "回复" + item["tag"]})
    assert "MessageId=10302" in r.url and "已回复" in r.text

    r = visitor.get(feedback + "/Default.aspx?S=%d" % item["id"])
    assert matter in r.text and "回复" + item["tag"] in r.text and item["name"] in r.text
    bare = add_item(admin, feedback, "无对象" + item["tag"])  # an item with no objects takes messages too
    bare_type = add_type(admin, feedback, bare, "类型" + item["tag"])
    url = feedback + "/Topic/TopicPost.aspx?S=%d" % bare
    r = post(visitor, url, visitor.get(url).text, {"rblFBTypeID": str(bare_type), "txtMatter": matter, "txtSendUser": "访客"})
    assert "MessageId=10303" in r.url


def test_front_page_refuses_a_second_post_within_ten_minutes(feedback, item):
    visitor = browser()
    url = feedback + "/Topic/TopicPost.aspx?S=%d" % item["id"]
    r = visitor.get(url)
    post(visitor, url, r.text, {"txtMatter": "先发一条", "txtSendUser": "访客"})
    url = feedback + "/Default.aspx?S=%d" % item["id"]
    r = visitor.get(url)
    r = post(visitor, url, r.text, {"txtMatter": "再发一条", "txtSendUser": "访客"})
    assert "MessageId=10301" in r.url and "请10分钟后再提交" in r.text


def test_topic_list_needs_an_item(feedback, admin):
    r = admin.get(feedback + "/FBMgt/FBTopicList.aspx")
    assert "/FeedBack/MiniMessage.aspx?MessageId=4" in r.url


def test_messages_delete_and_restore(feedback, admin, item):
    base = feedback + "/FBMgt/"
    r = admin.get(base + "FBTopicList.aspx?FBItemID=%d" % item["id"])
    topic = int(re.search(r"PreDelID=(\d+)", r.text).group(1))
    r = admin.get(base + "FBTopicMgt.aspx?FBItemID=%d&PreDelID=%d" % (item["id"], topic))
    assert "MessageId=53" in r.url and "NoDelID=%d" % topic in r.text
    r = admin.get(base + "FBTopicMgt.aspx?FBItemID=%d&DelID=%d" % (item["id"], topic))
    assert "ReID=%d\"" % topic not in r.text


def test_site_menu_from_an_item(feedback, admin, item):
    url = feedback + "/BasicMgt/SiteMenuItem.aspx"
    r = admin.get(url)
    assert item["name"] in r.text
    data = form_fields(r.text)
    data["FBItemID"] = str(item["id"])
    data["btnAdd"] = "添加到菜单"
    r = admin.post(url, data=data)
    assert "/FeedBack/BasicMgt/SiteMenuMgt.aspx?MessageId=51&UpdateID=" in r.url
    assert 'value="%s"' % item["name"] in r.text and "/Default.aspx?S=%d" % item["id"] in r.text


def test_model_style_add(feedback, admin, item):
    url = feedback + "/BasicMgt/ModelStyleMgt.aspx"
    r = admin.get(url)
    code = "[{ItemName}%s]" % item["tag"]
    r = post(admin, url, r.text, {"txtStyleNo": "7", "txtStyleCode": code, "txtTableColumn": "ItemName"},
             files={name_of(r.text, "StyleIcon"): ("", b"")})
    assert "ModelStyleList.aspx?MessageId=51" in r.url
    assert "{ItemName}%s" % item["tag"] in r.text
    page = admin.get(url).text  # a refused icon leaves no style behind
    r = post(admin, url, page, {"txtStyleNo": "8", "txtStyleCode": code + "b", "txtTableColumn": "ItemName"},
             files={name_of(page, "StyleIcon"): ("i.png", b"x")})
    assert code + "b" not in admin.get(url.replace("StyleMgt", "StyleList")).text


def test_ajax_loads_only_the_parts_controls(feedback):
    r = browser().get(feedback + "/_Ajax.aspx?AjaxTemplate=SiteGeneral/PageTool")
    assert r.status_code == 200 and "共 0 条" in r.text
    r = browser().get(feedback + "/_Ajax.aspx?AjaxTemplate=../Main/MiniCtrl/MiniHead")
    assert r.status_code == 200 and '<div id="AjaxCallBackForm"></div>' in r.text


def test_common_pages(feedback):
    visitor = browser()
    r = visitor.get(feedback + "/MiniDefault.aspx")
    assert r.url.endswith("/Main/MiniDefault.aspx")
    r = visitor.get(feedback + "/Message.aspx?MessageId=10303")
    assert "提交成功" in r.text
    r = visitor.get(feedback + "/MiniMessage.aspx?MessageId=4")
    assert "参数错误" in r.text and "Powered by" in r.text
