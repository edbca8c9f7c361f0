"""The Hire part (/Hire): its install wizard, the admin pages behind the licence, and the public job pages."""
import html
import os
import re
import uuid

import pytest

from conftest import ROOT, SA_PASSWORD, SQL_PORT, browser, form_fields, post_form, submit_name

HIRE = "/Hire"
MGT = HIRE + "/HireMgt/"


def text(page):
    return re.sub(r"\s+", " ", re.sub(r"<[^>]+>", " ", page))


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
def hire(installed):
    """Hire's own wizard, steps 1 to 6, unless the part is installed already."""
    if not os.path.exists(os.path.join(ROOT, "001_ObtetroHire", "src", "Obtetro.config")):
        s = browser()
        url = installed + HIRE + "/Install/Default.aspx"
        r = s.get(url, timeout=300)
        r = wizard_step(s, url, r.text, {})
        r = wizard_step(s, url, r.text, {}, agree=True)
        assert "Hire.sql" in r.text
        r = wizard_step(s, url, r.text, {})
        r = wizard_step(s, url, r.text, {"txtSqlIP": "127.0.0.1," + SQL_PORT, "txtSqlUser": "sa",
                                         "txtSqlPass": SA_PASSWORD})
        assert "安装完成" in r.text, text(r.text)[-1500:]
    return installed


def browser_fields(page):
    """What a browser also sends that form_fields leaves out: checked radios and the selected options."""
    fields = {}
    for tag in re.findall(r'<input[^>]*type="radio"[^>]*checked[^>]*>', page):
        fields[html.unescape(re.search(r'name="([^"]*)"', tag).group(1))] = re.search(r'value="([^"]*)"', tag).group(1)
    for select, options in re.findall(r'(?s)<select[^>]*name="([^"]*)"[^>]*>(.*?)</select>', page):
        chosen = re.search(r'<option selected="selected" value="([^"]*)"', options) or re.search(r'value="([^"]*)"', options)
        if chosen:
            fields[html.unescape(select)] = html.unescape(chosen.group(1))
    return fields


def post(session, url, page, values, button, files=None):
    """post_form as a browser fills the form in: radios and lists included, short names resolved."""
    full = browser_fields(page)
    for key, value in values.items():
        match = re.search(r'name="([^"]*\$%s|%s)"' % (key, key), page)
        full[html.unescape(match.group(1)) if match else key] = value
    if files is None:
        return post_form(session, url, page, full, button)
    files = {re.search(r'name="([^"]*\b%s)"' % key, page).group(1): part for key, part in files.items()}
    data = form_fields(page)
    data.update(full)
    button_name, label = submit_name(page, suffix=button)
    data[button_name] = label
    return session.post(url, data=data, files=files, timeout=120)


def name(prefix):
    return prefix + uuid.uuid4().hex[:6]


def get(session, url, **kw):
    r = session.get(url, timeout=120, **kw)
    assert r.status_code == 200, (url, r.status_code, r.text[-2000:])
    return r


def add_item(admin, base, item_name):
    url = base + MGT + "HRItemMgt.aspx"
    r = get(admin, url)
    r = post(admin, url, r.text, {"txtItemName": item_name, "txtItemIntro": "intro " + item_name}, "$btnSend")
    assert "添加成功" in r.text
    return int(re.search(r"<td>(\d+)</td><td>%s</td>" % item_name, r.text).group(1))


def add_type(admin, base, item_id, type_name):
    url = base + MGT + "HRTypeMgt.aspx?HRItemID=%d" % item_id
    r = get(admin, url)
    r = post(admin, url, r.text, {"txtTypeName": type_name}, "$btnSend")
    assert "添加成功" in r.text
    return int(re.search(r"<td>(\d+)</td><td>%s</td>" % type_name, r.text).group(1))


def add_position(admin, base, type_id, position_name, start="2026-01-01"):
    url = base + MGT + "HRPositionMgt.aspx?HRTypeID=%d" % type_id
    r = get(admin, url)
    return post(admin, url, r.text, {"txtPositionName": position_name, "txtMatter": "matter " + position_name,
                                     "txtStartDate": start, "txtEndDate": "2026-12-31"}, "$btnSend")


def position_id(page, position_name):
    return int(re.search(r"HRPositionID=(\d+)\">%s</a>" % position_name, page).group(1))


@pytest.fixture(scope="module")
def opening(hire, admin):
    """A project with one position type and one position in it."""
    item_name, type_name, pos_name = name("Item"), name("Type"), name("Pos")
    item_id = add_item(admin, hire, item_name)
    type_id = add_type(admin, hire, item_id, type_name)
    r = add_position(admin, hire, type_id, pos_name)
    assert "添加成功" in r.text
    return {"item": item_id, "item_name": item_name, "type": type_id, "type_name": type_name,
            "pos": position_id(r.text, pos_name), "pos_name": pos_name}


# 1. Install

def test_install_refused_once_installed(hire):
    r = browser().get(hire + HIRE + "/Install/Default.aspx", timeout=120)
    assert r.url.endswith("/Hire/MiniMessage.aspx")
    assert "禁止执行安装" in r.text and "Obtetro.config" in r.text


def test_install_registers_the_part(hire, admin):
    r = get(admin, hire + MGT + "AdminIndex.aspx")
    assert "招聘管理" in r.text and "/Hire/HireMgt/HRItemList.aspx" in r.text
    assert '<a href="/Hire/Default.aspx">招聘</a>' in r.text
    r = get(admin, hire + "/Main/BasicMgt/InstallList.aspx")
    assert "105 招聘 /Hire 已安装" in text(r.text)


# 2. Admin index

def test_admin_index(hire, admin):
    r = get(admin, hire + MGT + "AdminIndex.aspx")
    assert "系统管理员" in r.text and "<tr><td>证书</td><td></td></tr>" in r.text


def test_admin_pages_need_the_cookie(hire):
    r = browser().get(hire + MGT + "HRItemList.aspx", timeout=120, allow_redirects=False)
    assert r.status_code == 302 and "/Main/MiniMessage.aspx?MessageId=3" in r.headers["Location"]


def test_sysmgt_index_stops_at_the_licence(hire, admin):
    r = get(admin, hire + HIRE + "/SysMgt/AdminIndex.aspx")
    assert "/Hire/LicenseMgt/LicenseUp.aspx?MessageId=23" in r.url
    assert "尚未安装证书" in r.text and "<tr><td>证书</td><td></td></tr>" in r.text


# 3. Hiring projects

def test_items_add_edit_order_predelete(hire, admin):
    first, second = name("Item"), name("Item")
    a, b = add_item(admin, hire, first), add_item(admin, hire, second)
    url = hire + MGT + "HRItemMgt.aspx?UpdateID=%d" % a
    r = get(admin, url)
    assert 'value="%s"' % first in r.text
    r = post(admin, url, r.text, {"txtItemName": first + "x"}, "$btnUpdate")
    assert "修改成功" in r.text and "<td>%s</td>" % (first + "x") in r.text
    r = get(admin, hire + MGT + "HRItemMgt.aspx?UPOrdID=%d" % b)
    assert re.search(r"<td>%d</td><td>%s</td><td>[^<]*</td><td>1</td>" % (b, second), r.text)
    r = get(admin, hire + MGT + "HRItemMgt.aspx?PreDelID=%d" % b)
    assert "删除成功" in r.text and "NoDelID=%d" % b in r.text
    r = get(admin, hire + MGT + "HRItemMgt.aspx?NoDelID=%d" % b)
    assert "恢复成功" in r.text and "PreDelID=%d" % b in r.text


# 4. Position types

def test_types_add_edit_order_predelete(hire, admin, opening):
    item = opening["item"]
    other = add_type(admin, hire, item, name("Type"))
    url = hire + MGT + "HRTypeMgt.aspx?HRItemID=%d&UpdateID=%d" % (item, other)
    r = get(admin, url)
    assert opening["item_name"] in r.text
    r = post(admin, url, r.text, {"txtTypeName": "Renamed" + str(other)}, "$btnUpdate")
    assert "修改成功" in r.text and "<td>Renamed%d</td>" % other in r.text
    r = get(admin, hire + MGT + "HRTypeMgt.aspx?HRItemID=%d&UPOrdID=%d" % (item, other))
    assert "<td>Renamed%d</td><td>1</td>" % other in r.text
    r = get(admin, hire + MGT + "HRTypeMgt.aspx?HRItemID=%d&PreDelID=%d" % (item, other))
    assert "NoDelID=%d" % other in r.text
    r = get(admin, hire + MGT + "HRTypeMgt.aspx?HRItemID=%d&DelID=%d" % (item, other))
    assert "删除成功" in r.text and "Renamed%d" % other not in r.text


def test_type_list_needs_a_project(hire, admin):
    r = get(admin, hire + MGT + "HRTypeList.aspx")
    assert r.url.endswith("/Hire/MiniMessage.aspx?MessageId=4") and "参数错误" in r.text


# 5. Positions

def test_positions_add_view_edit(hire, admin, opening):
    r = get(admin, hire + MGT + "HRPositionView.aspx?HRPositionID=%d" % opening["pos"])
    assert opening["pos_name"] in r.text and "matter " + opening["pos_name"] in r.text
    url = hire + MGT + "HRPositionMgt.aspx?HRTypeID=%d&UpdateID=%d" % (opening["type"], opening["pos"])
    r = get(admin, url)
    r = post(admin, url, r.text, {"txtMatter": "new matter"}, "$btnUpdate")
    assert "修改成功" in r.text
    r = get(admin, hire + MGT + "HRPositionView.aspx?HRPositionID=%d" % opening["pos"])
    assert "new matter" in r.text


def test_position_with_a_bad_date(hire, admin, opening):
    r = add_position(admin, hire, opening["type"], name("Bad"), start="not a date")
    assert "MessageId=13" in r.url and "时间格式不正确" in r.text


# 6 and 8. Public pages and resumes

def test_public_pages_and_resume(hire, admin, opening):
    visitor = browser()
    r = get(visitor, hire + HIRE + "/HRSet/HRIndex.aspx?S=%d" % opening["item"])
    assert opening["type_name"] in r.text and "HRPositionView.aspx?P=%d" % opening["pos"] in r.text
    r = get(visitor, hire + HIRE + "/HRSet/HRPositionView.aspx?P=%d" % opening["pos"])
    assert opening["pos_name"] in r.text and "HRResumePost.aspx?P=%d" % opening["pos"] in r.text
    url = hire + HIRE + "/HRSet/HRResumePost.aspx?P=%d" % opening["pos"]
    r = get(visitor, url)
    applicant = name("Applicant")
    r = post(visitor, url, r.text, {"txtRMName": applicant, "txtRMInfo": "my resume"}, "btnSend",
             files={"FileUp": ("resume.doc", b"my resume file", "application/msword")})
    assert "简历提交成功" in r.text
    r = get(admin, hire + MGT + "HRResumeList.aspx?Status=0")
    resume = int(re.search(r"<td>(\d+)</td><td>%s</td><td>%s</td>" % (applicant, opening["pos_name"]), r.text).group(1))
    url = hire + MGT + "HRResumeMgt.aspx?HRResumeID=%d" % resume
    r = get(admin, url)
    assert "my resume" in r.text and "未阅" in r.text
    down = post(admin, url, r.text, {}, "$btnDown")
    assert down.content == b"my resume file"
    data = {"rboStatus": "1"}
    r = post(admin, url, r.text, data, "$btnUpdate")
    assert "修改成功" in r.text
    r = get(admin, hire + MGT + "HRResumeList.aspx?Status=1")
    assert "<td>%d</td><td>%s</td>" % (resume, applicant) in r.text


def test_resume_file_must_be_doc(hire, admin, opening):
    visitor = browser()
    url = hire + HIRE + "/HRSet/HRResumePost.aspx?P=%d" % opening["pos"]
    r = get(visitor, url)
    applicant = name("Txt")
    r = post(visitor, url, r.text, {"txtRMName": applicant}, "btnSend", files={"FileUp": ("cv.txt", b"x", "text/plain")})
    assert "MessageId=22" in r.url and "只允许上传doc格式的文件" in r.text
    assert applicant not in get(admin, hire + MGT + "HRResumeList.aspx?Status=0").text  # no resume is kept without its file


def test_resume_post_needs_a_position(hire):
    r = browser().get(hire + HIRE + "/HRSet/HRResumePost.aspx", timeout=120)
    assert r.url.endswith("/Hire/Message.aspx?MessageId=4") and "参数错误" in r.text


# 7. Recommended positions

def test_recommend_position(hire, admin, opening):
    r = get(admin, hire + MGT + "HRCreamMgt.aspx?HRPositionID=%d" % opening["pos"])
    assert "推荐成功" in r.text and "已推荐" in r.text
    r = get(admin, hire + MGT + "HRCreamList.aspx?HRItemID=%d" % opening["item"])
    cream = int(re.search(r"<td>(\d+)</td><td><a href=\"HRPositionView.aspx\?HRPositionID=%d\"" % opening["pos"], r.text).group(1))
    url = hire + MGT + "HRCreamMgt.aspx?UpdateID=%d" % cream
    r = get(admin, url)
    assert opening["pos_name"] in r.text
    r = post(admin, url, r.text, {"ddlListOrder": "1"}, "$btnUpdate")
    assert "修改成功" in r.text and re.search(r"%s</a></td><td>1</td>" % opening["pos_name"], r.text)
    r = get(browser(), hire + HIRE + "/HRSet/HRIndex.aspx?S=%d" % opening["item"])
    assert "推荐职位" in r.text and "HRPositionView.aspx?P=%d\">%s" % (opening["pos"], opening["pos_name"]) in r.text
    r = get(admin, hire + MGT + "HRCreamMgt.aspx?HRTypeID=%d&DelID=%d" % (opening["type"], cream))
    assert "删除成功" in r.text and "已推荐" not in r.text


# 9. Part settings

def test_site_menu_from_projects(hire, admin, opening):
    url = hire + HIRE + "/BasicMgt/SiteMenuItem.aspx"
    r = get(admin, url)
    assert 'name="HRItemID" value="%d"' % opening["item"] in r.text
    data = form_fields(r.text)
    data["HRItemID"] = str(opening["item"])
    r = admin.post(url, data=data, timeout=120)
    assert "添加成功" in r.text and "SiteMenuMgt.aspx" in r.url
    assert 'value="%s"' % opening["item_name"] in r.text and 'value="/HRSet/HRIndex.aspx?S=%d"' % opening["item"] in r.text
    r = post(admin, r.url, r.text, {"txtMenuName": opening["item_name"] + "M"}, "$btnUpdate")
    assert "修改成功" in r.text and "%sM" % opening["item_name"] in r.text
    assert "/Main/BasicMgt/SiteMenuList.aspx?MessageId=52" in r.url
    r = get(browser(), hire + HIRE + "/HRSet/HRIndex.aspx")
    assert '/Hire/HRSet/HRIndex.aspx?S=%d" target="_self">%sM</a>' % (opening["item"], opening["item_name"]) in r.text


def test_model_styles(hire, admin):
    url = hire + HIRE + "/BasicMgt/ModelStyleMgt.aspx"
    r = get(admin, url)
    r = post(admin, url, r.text, {"txtStyleNo": "9", "txtStyleCode": "<ul>[LoopStart]<li>{PositionName}</li>[LoopEnd]</ul>",
                                  "txtTableColumn": "HRPositionID,PositionName"}, "$btnSend",
             files={"StyleIcon": ("", b"", "application/octet-stream")})
    assert "添加成功" in r.text
    style = int(re.search(r"<td>(\d+)</td><td>9</td>", r.text).group(1))
    r = get(admin, hire + HIRE + "/BasicMgt/ModelStyleMgt.aspx?DelID=%d" % style)
    assert "删除成功" in r.text and "<td>%d</td><td>9</td>" % style not in r.text
    code = name("Icon")  # a refused icon leaves no style behind
    r = post(admin, url, get(admin, url).text, {"txtStyleNo": "8", "txtStyleCode": code, "txtTableColumn": "PositionName"},
             "$btnSend", files={"StyleIcon": ("i.png", b"x", "image/png")})
    assert code not in get(admin, url.replace("StyleMgt", "StyleList")).text


def test_page_block_bound_to_positions(hire, admin, opening):
    r = get(admin, hire + HIRE + "/BasicMgt/DefaultModelItem.aspx?HRItemID=%d&ModelPageID=0" % opening["item"])
    assert "ModelMode=4" in r.url and "添加成功" in r.text and 'value="%s"' % opening["item_name"] in r.text
    block = int(re.search(r"UpdateID=(\d+)", r.url).group(1))
    r = post(admin, r.url, r.text, {"txtModelName": "Jobs%d" % block, "txtBindCon": "5", "txtBindTCut": "20",
                                    "txtBindCCut": "50", "rboClassType": "1"}, "$btnUpdate",
             files={"ImgUp": ("", b"", "application/octet-stream")})
    assert "/Main/BasicMgt/DefaultModelList.aspx?MessageId=52" in r.url
    front = browser().get(hire + "/Main/Default.aspx", timeout=120)
    r = get(admin, hire + HIRE + "/BasicMgt/DefaultModelMgt.aspx?ModelMode=4&ModelPageID=0&DelID=%d" % block)
    assert "删除成功" in r.text and "Jobs%d" % block not in r.text
    if front.status_code == 404:
        pytest.skip("Main's front page /Main/Default.aspx has no markup yet")
    assert "Jobs%d" % block in front.text
    assert '/Hire/HRSet/HRPositionView.aspx?P=%d">%s' % (opening["pos"], opening["pos_name"]) in front.text


def test_page_block_needs_a_mode(hire, admin):
    r = get(admin, hire + HIRE + "/BasicMgt/DefaultModelMgt.aspx")
    assert r.url.endswith("/Hire/MiniMessage.aspx?MessageId=4")


# 10. Common pages

def test_common_pages(hire, admin):
    visitor = browser()
    r = get(visitor, hire + HIRE + "/Default.aspx")
    assert "/Hire/HRSet/HRIndex.aspx" in r.text
    r = get(visitor, hire + HIRE + "/MiniDefault.aspx")
    assert r.url.endswith("/Main/MiniDefault.aspx")
    r = get(visitor, hire + HIRE + "/MiniMessage.aspx?MessageId=4")
    assert "参数错误" in r.text
    r = get(visitor, hire + HIRE + "/_Ajax.aspx?AjaxTemplate=AjaxFileInfo/SiteFileTool")
    assert 'id="EditImageList"' in r.text
    r = get(visitor, hire + HIRE + "/_Ajax.aspx?AjaxTemplate=/Main/MiniCtrl/MiniHead")
    assert '<div id="AjaxCallBackForm"></div>' in r.text


def test_site_code_applied_to_all_parts(hire, admin):
    code, sets = '<meta name="code" content="%s" />' % name("Code"), hire + "/Main/BasicMgt/SiteCodeSet.aspx"
    for status in ("1", "0"):
        r = post(admin, sets, get(admin, sets).text, {"CodeBody_1": code, "OpenStatus_1": status}, "btnSend")
        assert "保存成功" in r.text
        get(admin, sets + "?WebItemID=0&SiteCodeNo=1")
        assert (code in get(browser(), hire + HIRE + "/HRSet/HRIndex.aspx").text) == (status == "1")
