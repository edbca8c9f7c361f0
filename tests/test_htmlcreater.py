"""HtmlCreater part (/HtmlCreater): no wizard of its own (Main's wizard installs it), admin pages
under Main's master behind the licence, generation jobs, one page and a list of pages written as
.html files under the site (web/Html/ here), and the common pages."""
import os
import re
import shutil
import time
import uuid

import pytest

from conftest import ROOT, browser, form_fields, submit_name

PART = "/HtmlCreater"
BASE_PAGE = "/Main/MiniMessage.aspx"


def text(page):
    return re.sub(r"\s+", " ", re.sub(r"<[^>]+>", " ", page))


def name_of(page, suffix):
    names = re.findall(r'name="((?:[^"]*\$)?%s)"' % re.escape(suffix), page)
    assert names, suffix
    return names[0]


def post(session, url, page, values, button="btnSend", extra=None):
    """Posts a Web Forms page back: hidden fields, the given controls (by the end of their names),
    raw extra fields and the button."""
    data = form_fields(page)
    for name, options in re.findall(r'<select name="([^"]*)"[^>]*>(.*?)</select>', page, re.S):
        chosen = re.search(r'<option selected="selected" value="([^"]*)"', options)
        if chosen:
            data[name] = chosen.group(1)
    for tag in re.findall(r'<input[^>]*type="radio"[^>]*checked="checked"[^>]*>', page):
        data[re.search(r'name="([^"]*)"', tag).group(1)] = re.search(r'value="([^"]*)"', tag).group(1)
    for key, value in values.items():
        data[name_of(page, key)] = value
    data.update(extra or {})
    name, label = submit_name(page, suffix=button)
    data[name] = label
    return session.post(url, data=data, timeout=300)


def job_rows(page):
    """(id, name, base page, IsDel link) of each row of the jobs list."""
    return re.findall(r'<td>(\d+)</td>\s*<td><a href="HtmlCreatMgt.aspx\?UpdateID=\1[^"]*">([^<]*)</a></td>\s*<td>([^<]*)</td>', page)


def add_job(admin, name, base_page, mode, sql="", param="", look_for="", send_to=""):
    url = PART + "/SysMgt/HtmlCreatMgt.aspx?WebItemID=106"
    page = admin.get(admin.base + url).text
    r = post(admin, admin.base + url, page, {
        "txtPageName": name, "txtBasePage": base_page, "txtPageParam": param, "rblPageMode": str(mode),
        "txtTtlConSql": sql, "txtLookFor": look_for, "txtSendTo": send_to, "ddlWebItemID": "106"})
    assert "HtmlCreatList.aspx?MessageId=51&WebItemID=106" in r.url, r.url
    ids = [int(i) for i, n, _ in job_rows(r.text) if n == name]
    assert ids, text(r.text)[-1500:]
    return ids[0]


@pytest.fixture(scope="module")
def site(installed, admin):
    """The part as Main's wizard installed it; jobs left on BASE_PAGE by an earlier run are removed,
    since a page's first job decides its file name."""
    admin.base = installed
    r = admin.get(installed + PART + "/SysMgt/HtmlCreatList.aspx?WebItemID=106")
    assert r.url.endswith("/SysMgt/HtmlCreatList.aspx?WebItemID=106"), r.url
    for job_id, _, base_page in job_rows(r.text):
        if base_page == BASE_PAGE:
            admin.get(installed + PART + "/SysMgt/HtmlCreatMgt.aspx?DelID=%s&WebItemID=106" % job_id)
    return installed


@pytest.fixture(scope="module")
def jobs(site, admin):
    """Two jobs: the message page for two messages (a list from SQL), and the part's front page."""
    tag = uuid.uuid4().hex[:8]
    folder = "/Html/" + tag
    listed = add_job(admin, "消息" + tag, BASE_PAGE, 1, param="MessageId",
                     sql="SELECT MessageSetID FROM MessageSet WHERE MessageSetID IN (51, 52)",
                     look_for=r"/Main/MiniMessage\.aspx\?MessageId=(\d+)", send_to=folder + "/Msg_$1.html")
    single = add_job(admin, "首页" + tag, PART + "/Default.aspx", 0,
                     look_for=r"/HtmlCreater/Default\.aspx", send_to=folder + "/index.html")
    yield {"tag": tag, "folder": folder, "list": listed, "single": single}
    for job_id in (listed, single):
        admin.get(site + PART + "/SysMgt/HtmlCreatMgt.aspx?DelID=%d&WebItemID=106" % job_id)
    shutil.rmtree(os.path.join(ROOT, "web", "Html", tag), ignore_errors=True)


def wait_for(base, path, timeout=60):
    for _ in range(timeout * 2):
        r = browser().get(base + path)
        if r.status_code == 200 and r.text:
            return r
        time.sleep(0.5)
    raise AssertionError(path)


def test_admin_index_stops_at_the_licence(site, admin):
    r = admin.get(site + PART + "/SysMgt/AdminIndex.aspx")
    assert "/HtmlCreater/LicenseMgt/LicenseUp.aspx?MessageId=23" in r.url
    assert "尚未安装证书" in r.text and re.search(r"<td>证书</td><td></td>", r.text)
    # the part's own menu under Main's master, from its Tool rows and the administrator's rights
    assert "生成管理" in r.text and '"/HtmlCreater/SysMgt/HtmlCreatList.aspx"' in r.text
    assert '"/HtmlCreater/BasicMgt/HtmlCreatPro.aspx"' in r.text


def test_visitor_is_refused_the_admin_pages(site):
    r = browser().get(site + PART + "/SysMgt/HtmlCreatList.aspx")
    assert "/Main/MiniMessage.aspx?MessageId=3" in r.url


def test_jobs_list_edit_order_and_delete(site, admin):
    tag = uuid.uuid4().hex[:6]
    job = add_job(admin, "临时" + tag, "/HtmlCreater/Default.aspx?T=" + tag, 0)
    base = site + PART + "/SysMgt/"
    url = base + "HtmlCreatMgt.aspx?UpdateID=%d&WebItemID=106" % job
    r = admin.get(url)
    assert 'value="临时%s"' % tag in r.text and "btnUpdate" in r.text and "btnSend" not in r.text
    r = post(admin, url, r.text, {"txtPageName": "改名" + tag}, button="btnUpdate")
    assert "MessageId=52" in r.url and "改名" + tag in r.text

    order = lambda page: int(re.search(r"<td>(-?\d+) <a href=\"HtmlCreatMgt.aspx\?UPOrdID=%d&" % job, page).group(1))
    before = order(r.text)
    r = admin.get(base + "HtmlCreatMgt.aspx?UPOrdID=%d&WebItemID=106" % job)
    assert "MessageId=52" in r.url and order(r.text) == before + 1

    r = admin.get(base + "HtmlCreatMgt.aspx?PreDelID=%d&WebItemID=106" % job)
    assert "MessageId=53" in r.url and "NoDelID=%d&" % job in r.text
    r = admin.get(base + "HtmlCreatMgt.aspx?NoDelID=%d&WebItemID=106" % job)
    assert "MessageId=56" in r.url and "PreDelID=%d&" % job in r.text
    r = admin.get(base + "HtmlCreatMgt.aspx?DelID=%d&WebItemID=106" % job)
    assert "UpdateID=%d&" % job not in r.text


def test_generate_one_page(site, admin, jobs):
    url = site + PART + "/BasicMgt/HtmlCreatPage.aspx"
    r = admin.get(url)
    r = post(admin, url, r.text, {"txtPageName": site + BASE_PAGE + "?MessageId=53"},
             button="btnCreat")
    assert "HtmlCreatPage.aspx?MessageId=10601" in r.url and "页面生成成功" in r.text
    r = wait_for(site, jobs["folder"] + "/Msg_53.html")
    assert "删除成功！" in r.text
    assert os.path.exists(os.path.join(ROOT, "web", "Html", jobs["tag"], "Msg_53.html"))


def test_one_page_needs_an_address_inside_the_site(site, admin):
    url = site + PART + "/BasicMgt/HtmlCreatPage.aspx"
    page = admin.get(url).text
    r = post(admin, url, page, {"txtPageName": ""}, button="btnCreat")
    assert "MessageId=14" in r.url and "请填写页面地址" in r.text
    r = post(admin, url, page, {"txtPageName": "/../../outside%s.html" % uuid.uuid4().hex[:6]}, button="btnCreat")
    assert "MessageId=14" in r.url
    assert not [f for f in os.listdir(os.path.dirname(ROOT)) if f.startswith("outside")]


def test_generate_the_list_with_progress(site, admin, jobs):
    url = site + PART + "/BasicMgt/HtmlCreatPro.aspx?WebItemID=106"
    r = admin.get(url)
    assert "消息" + jobs["tag"] in r.text and "首页" + jobs["tag"] in r.text
    r = post(admin, url, r.text, {}, button="btnCreat",
             extra={"HtmlCreatID": [str(jobs["list"]), str(jobs["single"])]})
    # the first job runs now, the second waits for the next call
    assert '<span id="HtmlCreatID">%d</span>' % jobs["list"] in r.text
    assert '<span id="HCArray">%d</span>' % jobs["single"] in r.text
    ajax = site + PART + "/Ajax.aspx?AjaxTemplate=BasicMgt/HtmlCreatPro_1&WebItemID=106"
    r = admin.get(ajax)
    assert '<span id="HtmlCreatID">%d</span>' % jobs["single"] in r.text and '<span id="HCArray"></span>' in r.text
    assert wait_for(site, jobs["folder"] + "/Msg_51.html").text.count("添加成功！") == 1
    assert "修改成功！" in wait_for(site, jobs["folder"] + "/Msg_52.html").text
    front = wait_for(site, jobs["folder"] + "/index.html").text
    assert "页面生成" in front and "Powered by" in front
    for _ in range(60):
        r = admin.get(ajax)
        if '<span id="ProcessPercent">100</span>' in r.text:
            break
        time.sleep(0.5)
    assert '<span id="ProcessPercent">100</span>' in r.text
    # the finished job carries its time of generation
    row = re.search(r'<td>%d</td>.*?</tr>' % jobs["single"], admin.get(url).text, re.S).group(0)
    assert "1900" not in row and str(time.localtime().tm_year) in row


def test_service_switch(site, admin):
    url = site + PART + "/BasicMgt/HtmlCreatPro.aspx?WebItemID=106"
    r = admin.get(url)
    was = "已启动" in r.text
    r = post(admin, url, r.text, {}, button="btnIsCreat")
    assert "MessageId=57" in r.url and "设置成功" in r.text and ("已启动" in r.text) != was
    post(admin, r.url, r.text, {}, button="btnIsCreat")


def test_common_pages(site):
    visitor = browser()
    r = visitor.get(site + PART + "/Default.aspx")
    assert "页面生成" in r.text and "Powered by" in r.text
    r = visitor.get(site + PART + "/MiniDefault.aspx")
    assert r.url.endswith("/Main/MiniDefault.aspx")
    r = visitor.get(site + PART + "/Message.aspx?MessageId=10601")
    assert "页面生成成功" in r.text
    r = visitor.get(site + PART + "/MiniMessage.aspx?MessageId=4")
    assert "参数错误" in r.text and "Powered by" in r.text
    r = visitor.get(site + PART + "/Ajax.aspx?AjaxTemplate=SiteGeneral/PageSet")
    assert r.status_code == 200 and "共 0 条" in r.text
    r = visitor.get(site + PART + "/Ajax.aspx?AjaxTemplate=/Main/MiniCtrl/MiniHead")
    assert '<div id="AjaxCallBackForm"></div>' in r.text
