"""The Help part (/Help): its install wizard, admin pages behind the licence, public pages and votes."""
import html
import os
import re
import uuid

import pytest

from conftest import ROOT, SA_PASSWORD, SQL_PORT, browser, form_fields, post_form, submit_name

HELP = "/Help"
CONFIG = os.path.join(ROOT, "002_ObtetroHelp", "src", "Obtetro.config")


def text(page):
    page = re.sub(r"<(script|style).*?</\1>", " ", page, flags=re.S)
    return re.sub(r"\s+", " ", re.sub(r"<[^>]+>", " ", page))


def area(page, name):
    """The posted name of a textarea (form_fields reads inputs only)."""
    return re.search(r'<textarea[^>]*name="([^"]*\$%s)"' % name, page).group(1)


def step(s, url, page, values=None, agree=False):
    data = form_fields(page)
    for key, value in (values or {}).items():
        data[[k for k in data if k.endswith("$" + key)][0]] = value
    if agree:
        data["Step2_1$cboIsAgree"] = "on"
    name, label = submit_name(page, suffix="$btnSend")
    data[name] = label
    return s.post(url, data=data, timeout=600)


@pytest.fixture(scope="module")
def site(installed):
    """Main's site with the Help part installed through its own wizard (once)."""
    if not os.path.exists(CONFIG):
        s = browser()
        url = installed + HELP + "/Install/Default.aspx"
        r = s.get(url, timeout=300)
        r = step(s, url, r.text)
        r = step(s, url, r.text)
        assert "请选择同意我们的许可协议进行下一步安装。" in r.text
        r = step(s, url, r.text, agree=True)
        assert "Help.sql" in r.text
        r = step(s, url, r.text)
        r = step(s, url, r.text, {"txtSqlIP": "127.0.0.1," + SQL_PORT, "txtSqlUser": "sa", "txtSqlPass": SA_PASSWORD})
        assert "安装完成" in r.text, text(r.text)[-2000:]
    return installed


@pytest.fixture(scope="module")
def adm(site, admin):
    """The administrator's session (conftest's admin), once Help is installed."""
    return admin


def add_sort(adm, site, name, parent=None, **values):
    url = site + HELP + "/HPMgt/HPSortMgt.aspx" + ("?HPSortID=%d" % parent if parent else "")
    page = adm.get(url).text
    fields = {"txtSortName": name}
    fields.update(values)
    return post_form(adm, url, page, fields, "$btnSend")


def sort_id(adm, site, name):
    page = adm.get(site + HELP + "/HPMgt/HPSortList.aspx").text
    return int(re.search(r"HPArticleList\.aspx\?HPSortID=(\d+)' >" + re.escape(name) + "<", page).group(1))


def add_article(adm, site, sid, caption, matter):
    url = site + HELP + "/HPMgt/HPArticleMgt.aspx?HPSortID=%d" % sid
    page = adm.get(url).text
    return post_form(adm, url, page, {"txtCaption": caption, area(page, "txtMatter"): matter}, "$btnSend")


def article_id(adm, site, sid, caption):
    page = adm.get(site + HELP + "/HPMgt/HPArticleList.aspx?HPSortID=%d" % sid).text
    return int(re.search(r"HelpView\.aspx\?A=(\d+)\">" + re.escape(caption) + "<", page).group(1))


@pytest.fixture(scope="module")
def data(adm, site):
    """A top sort with a child sort, each holding one article, made through the admin pages."""
    tag = uuid.uuid4().hex[:6]
    top, child = "顶级" + tag, "子类" + tag
    assert "添加成功！" in add_sort(adm, site, top).text
    top_id = sort_id(adm, site, top)
    assert "添加成功！" in add_sort(adm, site, child, parent=top_id).text
    child_id = sort_id(adm, site, child)
    first, second = "文章甲" + tag, "文章乙" + tag
    assert "添加成功！" in add_article(adm, site, top_id, first, "<p>内容甲 " + tag + "</p>").text
    assert "添加成功！" in add_article(adm, site, child_id, second, "内容乙 " + tag).text
    return dict(tag=tag, top=top, top_id=top_id, child=child, child_id=child_id, first=first, second=second,
                first_id=article_id(adm, site, top_id, first), second_id=article_id(adm, site, child_id, second))


def test_install_is_refused_a_second_time(site):
    r = browser().get(site + HELP + "/Install/Default.aspx")
    assert r.url.endswith("/Help/MiniMessage.aspx")
    assert "错误，禁止执行安装" in r.text
    # CopyFile/ went into /Main and the part's tool groups joined the administrator's menu.
    assert browser().get(site + "/Main/Images/tree.gif").status_code == 200


def test_admin_pages_refuse_a_visitor(site):
    r = browser().get(site + HELP + "/HPMgt/HPSortList.aspx")
    assert "/Main/MiniMessage.aspx?MessageId=3" in r.url
    assert "您没有访问该页面的权限" in r.text


def test_admin_index_stops_at_the_licence(adm, site):
    r = adm.get(site + HELP + "/SysMgt/AdminIndex.aspx")
    assert "/Help/LicenseMgt/LicenseUp.aspx?MessageId=23" in r.url
    assert "尚未安装证书，请先上传证书。" in r.text
    assert re.search(r"授权用户</td><td></td>", r.text)


def test_sort_list_shows_the_tree_and_the_menu(adm, site, data):
    page = adm.get(site + HELP + "/HPMgt/HPSortList.aspx").text
    assert data["top"] in page and data["child"] in page
    assert page.index(data["top"]) < page.index(data["child"])
    # Help's own tool groups, through Help's master.
    assert "帮助管理" in page and "全文检索" in page


def test_sort_edit_order_predelete_and_restore(adm, site, data):
    url = site + HELP + "/HPMgt/HPSortMgt.aspx?UpdateID=%d" % data["child_id"]
    page = adm.get(url).text
    assert 'value="%s"' % data["child"] in page
    r = post_form(adm, url, page, {"txtSortName": data["child"] + "改"}, "$btnUpdate")
    assert "修改成功！" in r.text and data["child"] + "改" in r.text
    r = adm.get(site + HELP + "/HPMgt/HPSortMgt.aspx?UPOrdID=%d" % data["child_id"])
    assert "修改成功！" in r.text
    r = adm.get(site + HELP + "/HPMgt/HPSortMgt.aspx?PreDelID=%d" % data["child_id"])
    assert "删除成功！" in r.text and "NoDelID=%d" % data["child_id"] in r.text
    r = adm.get(site + HELP + "/HPMgt/HPSortMgt.aspx?NoDelID=%d" % data["child_id"])
    assert "恢复成功！" in r.text and "PreDelID=%d" % data["child_id"] in r.text
    post_form(adm, url, adm.get(url).text, {"txtSortName": data["child"]}, "$btnUpdate")


def test_sort_with_a_bad_number_fails(adm, site):
    r = add_sort(adm, site, "坏" + uuid.uuid4().hex[:4], txtIndexSize="")
    assert "操作失败，请稍后重试。" in r.text


def test_sort_holding_articles_is_not_deleted(adm, site, data):
    r = adm.get(site + HELP + "/HPMgt/HPSortMgt.aspx?DelID=%d" % data["top_id"])
    assert "该分类下还有内容，请先删除该分类下的内容。" in r.text
    assert data["top"] in r.text


def test_empty_sort_is_deleted(adm, site):
    name = "空" + uuid.uuid4().hex[:6]
    add_sort(adm, site, name)
    r = adm.get(site + HELP + "/HPMgt/HPSortMgt.aspx?DelID=%d" % sort_id(adm, site, name))
    assert "删除成功！" in r.text and name not in r.text


def test_article_list_edit_and_delete(adm, site, data):
    r = adm.get(site + HELP + "/HPMgt/HPArticleList.aspx?HPSortID=%d" % data["top_id"])
    assert data["first"] in r.text and data["second"] not in r.text
    url = site + HELP + "/HPMgt/HPArticleMgt.aspx?HPSortID=%d&UpdateID=%d" % (data["top_id"], data["first_id"])
    page = adm.get(url).text
    assert data["top"] in page and "内容甲" in page
    r = post_form(adm, url, page, {area(page, "txtMatter"): "<p>内容甲改 " + data["tag"] + "</p>"}, "$btnUpdate")
    assert "修改成功！" in r.text
    name = "删" + data["tag"]
    add_article(adm, site, data["top_id"], name, "x")
    r = adm.get(site + HELP + "/HPMgt/HPArticleMgt.aspx?HPSortID=%d&DelID=%d" % (data["top_id"], article_id(adm, site, data["top_id"], name)))
    assert "删除成功！" in r.text and name not in r.text


def test_article_pages_need_a_sort(adm, site):
    r = adm.get(site + HELP + "/HPMgt/HPArticleList.aspx")
    assert "/Help/MiniMessage.aspx?MessageId=4" in r.url and "参数错误，请从正确的入口进入。" in r.text


def test_admin_search_finds_articles(adm, site, data):
    url = site + HELP + "/HPMgt/HPSortList.aspx"
    r = post_form(adm, url, adm.get(url).text, {"txtSearchKey": data["tag"]}, "$btnSearch")
    assert "HPArticleSearch.aspx" in r.url
    assert data["first"] in r.text and data["second"] in r.text
    r = adm.get(site + HELP + "/HPMgt/HPArticleSearch.aspx?HPSortID=%d&SearchKey=%s" % (data["child_id"], data["tag"]))
    assert data["second"] in r.text and data["first"] not in r.text


def test_recommend_an_article_once(adm, site, data):
    base = site + HELP + "/HPMgt/HPCreamMgt.aspx?HPSortID=%d&HPArticleID=%d" % (data["top_id"], data["first_id"])
    r = adm.get(base)
    assert "推荐成功！" in r.text and "取消推荐" in r.text
    r = adm.get(base)
    assert "该文章已经推荐过了。" in r.text
    r = adm.get(site + HELP + "/HPMgt/HPCreamList.aspx?HPSortID=%d" % data["top_id"])
    assert data["first"] in r.text
    front = browser().get(site + HELP + "/Topic/HelpIndex.aspx?S=%d" % data["top_id"]).text
    assert re.search(r"推荐帮助.*" + re.escape(data["first"]), front, re.S)
    cream = int(re.search(r"DelIDs=(\d+),", r.text).group(1))
    r = adm.get(site + HELP + "/HPMgt/HPCreamMgt.aspx?HPSortID=%d&UPOrdID=%d" % (data["top_id"], cream))
    assert "修改成功！" in r.text
    r = adm.get(site + HELP + "/HPMgt/HPCreamMgt.aspx?HPSortID=%d&DelIDs=%d," % (data["top_id"], cream))
    assert "删除成功！" in r.text and data["first"] not in r.text


def test_full_text_index_on_and_populated(adm, site, data):
    url = site + HELP + "/BasicMgt/FullTextMgt.aspx"
    page = adm.get(url).text
    if 'value="关闭"' in page:
        page = post_form(adm, url, page, {}, "$btnIsFullText").text
    r = post_form(adm, url, page, {}, "$btnIsFullText")
    assert "设置成功！" in r.text and "已开启" in r.text
    r = post_form(adm, url, r.text, {}, "$btnFull")
    assert "全文索引已开始完全填充。" in r.text
    r = post_form(adm, url, r.text, {}, "$btnIn")
    assert "全文索引已开始增量填充。" in r.text
    found = browser().get(site + HELP + "/Topic/HelpSearch.aspx", params={"S": 0, "SearchKey": data["tag"]}).text
    assert "HelpView.aspx?A=%d" % data["first_id"] in found
    r = post_form(adm, url, r.text, {}, "$btnIsFullText")
    assert "未开启" in r.text


def test_public_pages_show_sorts_and_articles(site, data):
    s = browser()
    r = s.get(site + HELP + "/Default.aspx?S=%d" % data["top_id"])
    assert "/Help/Topic/HelpIndex.aspx" in r.url and data["child"] in r.text and data["second"] in r.text
    r = s.get(site + HELP + "/Topic/HelpList.aspx?S=%d" % data["top_id"])
    assert data["first"] in r.text and data["child"] in r.text
    r = s.get(site + HELP + "/Topic/HelpView.aspx?A=%d" % data["first_id"])
    assert data["first"] in r.text and "内容甲" in r.text
    r = s.get(site + HELP + "/Topic/HelpSearch.aspx", params={"S": 0, "SearchKey": data["tag"]})
    assert '<font color=red >%s</font>' % data["tag"] in r.text
    assert "HelpView.aspx?A=%d" % data["first_id"] in r.text and "HelpView.aspx?A=%d" % data["second_id"] in r.text


def test_public_search_needs_a_key(site):
    r = browser().get(site + HELP + "/Topic/HelpSearch.aspx", params={"S": 0, "SearchKey": " "})
    assert "/Help/Message.aspx?MessageId=14" in r.url
    assert "请填写搜索关键字。" in r.text


def test_vote_once_per_ip_and_the_counts_show(site, data):
    s = browser()
    view = site + HELP + "/Topic/HelpView.aspx?A=%d" % data["second_id"]
    assert "VoteScore=5" in s.get(view).text
    vote = site + HELP + "/Ajax.aspx?AjaxTemplate=AjaxFileInfo/DoHPVote"
    r = s.get(vote, params={"HPArticleID": data["second_id"], "VoteScore": 4})
    assert "您已评过分" in r.text
    s.get(vote, params={"HPArticleID": data["second_id"], "VoteScore": 5})
    page = s.get(view).text
    assert "VoteScore=" not in page
    rank = re.search(r"评分排行.*?</ul>", page, re.S).group(0)
    assert re.search(re.escape(data["second"]) + r'</a> <span class="VoteCon">4<', rank)


def test_site_menu_from_a_sort(adm, site, data):
    r = adm.post(site + HELP + "/BasicMgt/SiteMenuItem.aspx", data={"HPSortID": str(data["child_id"])})
    assert "SiteMenuMgt.aspx?MessageId=51&UpdateID=" in r.url and "添加成功！" in r.text
    assert 'value="%s"' % data["child"] in r.text
    assert 'value="/Topic/HelpList.aspx?S=%d"' % data["child_id"] in r.text


def post_style(adm, url, values, icon_file=("", b"")):
    """ModelStyleMgt's form as a browser sends it: multipart, with an empty icon file unless one is given."""
    page = adm.get(url).text
    data = form_fields(page)
    values = dict(values, txtStyleCode=values.get("txtStyleCode", ""))
    for key, value in values.items():
        data[area(page, key) if key == "txtStyleCode" else [k for k in data if k.endswith("$" + key)][0]] = value
    name, label = submit_name(page, suffix="$btnSend")
    data[name] = label
    icon = re.search(r'name="([^"]*\$StyleIcon)"', page).group(1)
    return adm.post(url, data=data, files={icon: icon_file})


def test_model_styles(adm, site):
    url = site + HELP + "/BasicMgt/ModelStyleMgt.aspx"
    code = '<li class="t%s">{Caption}</li>' % uuid.uuid4().hex[:6]
    r = post_style(adm, url, {"txtStyleNo": "9", "txtStyleCode": code, "txtTableColumn": "HPArticleID,Caption"})
    assert "添加成功！" in r.text and code.replace("<", "&lt;").replace(">", "&gt;").replace('"', "&quot;") in r.text
    r = post_style(adm, url, {"txtStyleNo": "x"})
    assert "操作失败，请稍后重试。" in r.text
    r = post_style(adm, url, {"txtStyleNo": "8", "txtStyleCode": code + "b", "txtTableColumn": "Caption"}, ("i.png", b"x"))
    assert code + "b" not in html.unescape(adm.get(url.replace("StyleMgt", "StyleList")).text)


def test_bind_a_sort_to_a_page_block(adm, site, data):
    r = adm.get(site + HELP + "/BasicMgt/DefaultModelItem.aspx", params={"ModelPageID": 1, "HPSortID": data["top_id"]})
    assert "DefaultModelMgt.aspx?MessageId=51" in r.url and "添加成功！" in r.text
    assert data["top"] in text(r.text)
    page = browser().get(site + "/Main/Model/Default.aspx", timeout=300).text  # the template page of ModelPageID 1
    assert 'HelpView.aspx?A=%s">%s</a>' % (data["first_id"], data["first"]) in page
