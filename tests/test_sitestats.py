"""SiteStats part (/SiteStats): its install wizard, the admin index behind the licence, counting a visit
(DoStats.aspx) by day, hour and visitor IP, the statistics pages (days, months, hours, the date picker,
the switch and clearing all counts) and the common pages."""
import os
import re
import datetime

import pytest

from conftest import ROOT, SQL_PORT, SA_PASSWORD, browser, form_fields, submit_name

PART = "/SiteStats"
CONFIG = os.path.join(ROOT, "007_ObtetroSiteStats", "src", "Obtetro.config")


def text(page):
    return re.sub(r"\s+", " ", re.sub(r"<[^>]+>", " ", page))


def name_of(page, suffix):
    names = re.findall(r'name="((?:[^"]*\$)?%s)"' % re.escape(suffix), page)
    assert names, suffix
    return names[0]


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
def sitestats(installed):
    """The part installed through its own wizard (steps 1 to 4, then 6), unless it already is."""
    if not os.path.exists(CONFIG):
        s = browser()
        url = installed + PART + "/Install/Default.aspx"
        r = s.get(url, timeout=300)
        assert "环境检查" in r.text, r.text[-2000:]
        r = wizard_step(s, url, r.text, {})
        r = wizard_step(s, url, r.text, {}, agree=True)
        assert "SiteStats.sql" in r.text
        r = wizard_step(s, url, r.text, {})
        r = wizard_step(s, url, r.text, {"txtSqlIP": "127.0.0.1," + SQL_PORT, "txtSqlUser": "sa",
                                         "txtSqlPass": SA_PASSWORD})
        assert "安装完成" in r.text, text(r.text)[-2000:]
        assert os.path.exists(CONFIG)
    return installed + PART


INDEX = "/NetStatsMgt/NetStatsIndex.aspx"


def press(admin, base, button):
    """Presses one of the index page's plain submit buttons (the switch or clearing all counts)."""
    url = base + INDEX
    page = admin.get(url).text
    data = form_fields(page)
    data[button] = "1"
    return admin.post(url, data=data, timeout=300)


def day_row(page, day):
    """Visits and IPs of one day in the index page's list of days."""
    row = re.search(r">%s</a></td><td>(\d+)</td><td>(\d+)</td>" % day.strftime("%Y-%m-%d"), page)
    return (int(row.group(1)), int(row.group(2))) if row else (0, 0)


def hours(page):
    return [(int(h), int(v), int(i)) for h, v, i in
            re.findall(r"<tr><td>(\d+):00</td><td>(\d+)</td><td>(\d+)</td></tr>", page)]


def test_install_refuses_a_second_install(sitestats):
    r = browser().get(sitestats + "/Install/Default.aspx")
    assert r.url.endswith("/SiteStats/MiniMessage.aspx")
    assert "禁止执行安装" in r.text
    r = browser().get(sitestats + "/InstallCtrl/XieYi.aspx")
    assert "许可协议" in r.text


def test_admin_index_stops_at_the_licence(sitestats, admin):
    r = admin.get(sitestats + "/SysMgt/AdminIndex.aspx")
    assert "/SiteStats/LicenseMgt/LicenseUp.aspx?MessageId=23" in r.url
    assert "尚未安装证书" in r.text and "<tr><td>证书</td><td></td></tr>" in r.text
    # the part's own menu, from its Tool rows and the administrator's rights
    assert "流量统计" in r.text and 'href="/SiteStats/NetStatsMgt/NetStatsIndex.aspx"' in r.text
    assert 'href="/SiteStats/NetStatsMgt/NetStatsHour.aspx"' in r.text


def test_visitor_is_refused_the_statistics(sitestats):
    r = browser().get(sitestats + INDEX)
    assert "/Main/MiniMessage.aspx?MessageId=3" in r.url
    forged = browser()
    forged.cookies.set("UserInfoID", "not-a-cookie", domain="127.0.0.1", path="/")
    r = forged.get(sitestats + "/NetStatsMgt/NetStatsHour.aspx")
    assert "/Main/MiniMessage.aspx?MessageId=3" in r.url and r.status_code == 200


def test_visits_are_counted_by_day_hour_and_ip(sitestats, admin):
    r = press(admin, sitestats, "btnClearAll")
    assert "MessageId=57" in r.url and "设置成功" in r.text
    today = datetime.date.today()
    assert day_row(r.text, today) == (0, 0)
    visitor = browser()
    for _ in range(2):
        r = visitor.get(sitestats + "/Stats/DoStats.aspx")
        assert r.status_code == 200 and "/* 1 */" in r.text
    r = admin.get(sitestats + INDEX)
    # two visits from one address: the address counts once a day
    assert day_row(r.text, today) == (2, 1)
    assert "近日" in r.text and "<tr><td>合计</td><td>2</td><td>1</td></tr>" in r.text
    r = admin.get(sitestats + "/NetStatsMgt/NetStatsHour.aspx")
    rows = hours(r.text)
    assert [h for h, _, _ in rows] == list(range(24))
    assert sum(v for _, v, _ in rows) == 2 and sum(i for _, _, i in rows) == 1
    assert today.strftime("%Y-%m-%d") in r.text


def test_switch_off_stops_counting(sitestats, admin):
    before = day_row(admin.get(sitestats + INDEX).text, datetime.date.today())
    r = press(admin, sitestats, "btnIsStats")
    try:
        assert "MessageId=57" in r.url and "统计状态：已关闭" in r.text
        r = browser().get(sitestats + "/Stats/DoStats.aspx")
        assert "/* 0 */" in r.text
        assert day_row(admin.get(sitestats + INDEX).text, datetime.date.today()) == before
    finally:
        r = press(admin, sitestats, "btnIsStats")
    assert "统计状态：已开启" in r.text


def test_date_picker_and_months(sitestats, admin):
    url = sitestats + INDEX
    page = admin.get(url).text
    start, end = name_of(page, "txtStartTime"), name_of(page, "txtEndTime")
    fields = form_fields(page)
    shown_start, shown_end = fields[start], fields[end]
    button, label = submit_name(page, suffix="$btnStat")
    fields[button] = label
    r = admin.post(url, data=fields, timeout=300)
    today = datetime.date.today()
    since = today - datetime.timedelta(days=9)
    assert "StartDate=%s&EndDate=%s" % (since.strftime("%Y%m%d"), today.strftime("%Y%m%d")) in r.url
    assert "日期：%s 至 %s" % (since, today) in r.text
    # the first month of the range, from its first to its last day
    month = re.search(r'href="(NetStatsIndex.aspx\?StartDate=\d+&amp;EndDate=\d+)">', r.text).group(1)
    r = admin.get(sitestats + "/NetStatsMgt/" + month.replace("&amp;", "&"))
    first = since.replace(day=1)
    assert "日期：%s 至" % first.strftime("%Y-%m-%d") in r.text
    # the code's own check: the end may not come before the start
    page = admin.get(url).text
    fields = form_fields(page)
    fields[start], fields[end] = shown_end, shown_start
    fields[button] = label
    r = admin.post(url, data=fields, timeout=300)
    assert "MessageId=10701" in r.url and "结束日期不能早于开始日期" in r.text


def test_hours_of_another_day(sitestats, admin):
    r = admin.get(sitestats + "/NetStatsMgt/NetStatsHour.aspx?STDate=20200229")
    assert "2020-02-29" in r.text and "STDate=20200228" in r.text and "STDate=20200301" in r.text
    assert hours(r.text) == [(h, 0, 0) for h in range(24)]


def test_common_pages(sitestats):
    visitor = browser()
    r = visitor.get(sitestats + "/MiniDefault.aspx")
    assert r.url.endswith("/Main/MiniDefault.aspx")
    r = visitor.get(sitestats + "/Default.aspx")
    assert '<script type="text/javascript" src="/SiteStats/Stats/DoStats.aspx"></script>' in r.text
    r = visitor.get(sitestats + "/Message.aspx?MessageId=57")
    assert "设置成功" in r.text
    r = visitor.get(sitestats + "/MiniMessage.aspx?MessageId=4")
    assert "参数错误" in r.text and "Powered by" in r.text
    r = visitor.get(sitestats + "/_Ajax.aspx?AjaxTemplate=SiteGeneral/PageSet")
    assert r.status_code == 200 and "共 0 条" in r.text
    r = visitor.get(sitestats + "/_Ajax.aspx?AjaxTemplate=/Main/MiniCtrl/MiniHead")
    assert '<div id="AjaxCallBackForm"></div>' in r.text
