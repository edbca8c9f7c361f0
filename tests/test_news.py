"""The News part (/News): its install wizard, sorts, topics, recommendations, full text, public pages and settings."""
import html
import os
import re
import uuid

import pytest

from conftest import ROOT, SA_PASSWORD, SQL_PORT, browser, form_fields, submit_name

NEWS = "/News"
TOPIC_FORM = "ctl00$ChpCenter3$NWTopicMgt_1_1$"


def uid():
    return uuid.uuid4().hex[:6]


def wizard_post(s, url, page, values, agree=False):
    data = form_fields(page)
    for key, value in values.items():
        data[[k for k in data if k.endswith("$" + key)][0]] = value
    if agree:
        data["Step2_1$cboIsAgree"] = "on"
    name, label = submit_name(page, suffix="$btnSend")
    data[name] = label
    return s.post(url, data=data, timeout=600)


@pytest.fixture(scope="module")
def news(installed):
    """The site after News's own wizard ran (steps 1 to 4 and 6), or as it is when News is installed already."""
    if not os.path.exists(os.path.join(ROOT, "004_ObtetroNews", "src", "Obtetro.config")):
        s = browser()
        url = installed + NEWS + "/Install/Default.aspx"
        r = s.get(url, timeout=300)
        assert "第 1 步" in r.text
        r = wizard_post(s, url, r.text, {})
        r = wizard_post(s, url, r.text, {}, agree=True)
        assert "News.sql" in r.text
        r = wizard_post(s, url, r.text, {})
        r = wizard_post(s, url, r.text, {"txtSqlIP": "127.0.0.1," + SQL_PORT, "txtSqlUser": "sa",
                                         "txtSqlPass": SA_PASSWORD})
        assert "安装完成" in r.text, r.text[-2000:]
    return installed


def browser_fields(page):
    """What a browser posts besides form_fields: checked radios, text areas and the selected options."""
    data = form_fields(page)
    for tag in re.findall(r'<input[^>]*type="radio"[^>]*checked[^>]*>', page):
        data[html.unescape(re.search(r'name="([^"]*)"', tag).group(1))] = re.search(r'value="([^"]*)"', tag).group(1)
    for name, text in re.findall(r'<textarea[^>]*name="([^"]*)"[^>]*>(.*?)</textarea>', page, re.S):
        data[html.unescape(name)] = html.unescape(text).lstrip("\r\n")
    for name, body in re.findall(r'<select[^>]*name="([^"]*)"[^>]*>(.*?)</select>', page, re.S):
        chosen = re.search(r'<option selected="selected" value="([^"]*)"', body) or re.search(r'value="([^"]*)"', body)
        if chosen:
            data[html.unescape(name)] = html.unescape(chosen.group(1))
    return data


def submit(session, url, page, values, button_suffix, files=None):
    data = browser_fields(page)
    for key, value in values.items():
        match = [k for k in data if k == key or k.endswith("$" + key)]
        data[match[0] if match else key] = value
    name, label = submit_name(page, suffix=button_suffix)
    data[name] = label
    return session.post(url, data=data, files=files, timeout=300)


def mgt(admin, base, path, **kw):
    return admin.get(base + NEWS + path, timeout=300, **kw)


def add_sort(admin, base, name, parent=None, page_size="20"):
    url = base + NEWS + "/NewsMgt/NWSortMgt.aspx" + ("?NWSortID=%d" % parent if parent else "")
    r = admin.get(url, timeout=300)
    r = submit(admin, url, r.text, {"txtSortName": name, "txtPageSize": page_size}, "$btnSend")
    return r


def sort_id(admin, base, name):
    r = mgt(admin, base, "/NewsMgt/NWSortList.aspx")
    return int(re.search(r"NWTopicList\.aspx\?NWSortID=(\d+)' >" + re.escape(name) + "<", r.text).group(1))


def add_topic(admin, base, sort, caption, matter, files=None):
    url = base + NEWS + "/NewsMgt/NWTopicMgt.aspx?NWSortID=%d" % sort
    r = admin.get(url, timeout=300)
    return submit(admin, url, r.text, {"txtCaption": caption, "txtMatter": matter, "txtAuthor": "Tester",
                                       "txtTAG": "tag"}, "$btnSend", files or {TOPIC_FORM + "FileImg": ("", b"")})


def topic_id(admin, base, sort, caption):
    r = mgt(admin, base, "/NewsMgt/NWTopicList.aspx?NWSortID=%d" % sort)
    return int(re.search(r"UpdateID=(\d+)\">" + re.escape(caption) + "<", r.text).group(1))


@pytest.fixture(scope="module")
def data(news, admin):
    """One top sort with a child sort and two published topics in the top sort."""
    top, child = "要闻" + uid(), "本地" + uid()
    add_sort(admin, news, top)
    top_id = sort_id(admin, news, top)
    add_sort(admin, news, child, parent=top_id)
    child_id = sort_id(admin, news, child)
    first, second = "第一条" + uid(), "第二条" + uid()
    add_topic(admin, news, top_id, first, "正文一 alpha" + first)
    add_topic(admin, news, top_id, second, "正文二 beta")
    return {"top": top, "top_id": top_id, "child": child, "child_id": child_id, "first": first, "second": second,
            "first_id": topic_id(admin, news, top_id, first), "second_id": topic_id(admin, news, top_id, second)}


# 1. Install

def test_install_wires_the_part_into_the_site(news):
    assert os.path.exists(os.path.join(ROOT, "004_ObtetroNews", "src", "Obtetro.config"))
    assert os.path.exists(os.path.join(ROOT, "005_ObtetroMain", "src", "Images", "News.gif"))


def test_second_install_is_refused(news):
    r = browser().get(news + NEWS + "/Install/Default.aspx", timeout=300)
    assert r.url.endswith("/News/MiniMessage.aspx")
    assert "禁止执行安装，如想重新安装，请删除Obtetro.config文件" in r.text


# 2. Admin index

def test_admin_index_stops_at_the_licence(news, admin):
    r = mgt(admin, news, "/SysMgt/AdminIndex.aspx", allow_redirects=False)
    assert "/News/LicenseMgt/LicenseUp.aspx?MessageId=23" in r.headers["Location"]
    r = mgt(admin, news, "/SysMgt/AdminIndex.aspx")
    assert "尚未安装证书" in r.text


def test_admin_pages_need_the_administrator(news):
    r = browser().get(news + NEWS + "/NewsMgt/NWSortList.aspx", timeout=300)
    assert r.url.endswith("/Main/MiniMessage.aspx?MessageId=3")


# 3. Sorts

def test_sorts_nest_by_parent_and_path(news, admin, data):
    r = mgt(admin, news, "/NewsMgt/NWSortList.aspx")
    assert data["top"] in r.text and data["child"] in r.text
    assert r.text.index(data["top"]) < r.text.index(data["child"])
    r = mgt(admin, news, "/NewsMgt/NWTopicList.aspx?NWSortID=%d" % data["child_id"])
    assert "</a> > %s > <a href=/News/NewsMgt/NWTopicList.aspx?NWSortID=%d >%s</a>" % (
        data["top"], data["child_id"], data["child"]) in r.text


def test_sort_edit_and_order(news, admin, data):
    url = news + NEWS + "/NewsMgt/NWSortMgt.aspx?UpdateID=%d" % data["child_id"]
    r = admin.get(url, timeout=300)
    assert 'value="%s"' % data["child"] in r.text
    r = submit(admin, url, r.text, {"txtCreamSize": "3"}, "$btnUpdate")
    assert "修改成功" in r.text
    r = mgt(admin, news, "/NewsMgt/NWSortMgt.aspx?UPOrdID=%d" % data["child_id"])
    assert "修改成功" in r.text
    assert re.search(re.escape(data["child"]) + r"</a></td><td width='5%'>1<", r.text)


def test_sort_page_size_must_be_a_number(news, admin):
    r = add_sort(admin, news, "坏" + uid(), page_size="abc")
    assert "MessageId=13" in r.url and "分页条数格式不正确" in r.text


def test_sort_pre_delete_restore_and_delete(news, admin, data):
    name = "临时" + uid()
    add_sort(admin, news, name)
    sid = sort_id(admin, news, name)
    r = mgt(admin, news, "/NewsMgt/NWSortMgt.aspx?PreDelID=%d" % sid)
    assert "删除成功" in r.text and "NoDelID=%d'" % sid in r.text
    r = mgt(admin, news, "/NewsMgt/NWSortMgt.aspx?NoDelID=%d" % sid)
    assert "恢复成功" in r.text and "PreDelID=%d'" % sid in r.text
    r = mgt(admin, news, "/NewsMgt/NWSortMgt.aspx?DelID=%d" % sid)
    assert "删除成功" in r.text and name not in r.text
    # A sort that still holds news is kept.
    r = mgt(admin, news, "/NewsMgt/NWSortMgt.aspx?DelID=%d" % data["top_id"])
    assert "该分类下还有内容或子分类" in r.text and data["top"] in r.text


# 4. Topics

def test_topics_list_edit_and_search(news, admin, data):
    r = mgt(admin, news, "/NewsMgt/NWTopicList.aspx?NWSortID=%d" % data["top_id"])
    assert data["first"] in r.text and data["second"] in r.text
    url = news + NEWS + "/NewsMgt/NWTopicMgt.aspx?NWSortID=%d&UpdateID=%d" % (data["top_id"], data["second_id"])
    r = admin.get(url, timeout=300)
    assert data["second"] in r.text
    r = submit(admin, url, r.text, {"txtVCaption": "副题"}, "$btnUpdate", {TOPIC_FORM + "FileImg": ("", b"")})
    assert "修改成功" in r.text
    assert re.search(r'<input[^>]*value="tag"[^>]*txtTAG"', admin.get(url, timeout=300).text)  # the tag is kept
    url = news + NEWS + "/NewsMgt/NWTopicList.aspx?NWSortID=%d" % data["top_id"]
    r = submit(admin, url, admin.get(url, timeout=300).text, {"txtSearchKey": data["first"]}, "$btnSearch")
    assert "/NewsMgt/NWTopicSearch.aspx?NWSortID=0&SearchKey=" in r.url
    assert data["first"] in r.text and data["second"] not in r.text


def test_topic_order_stays_at_or_below_zero(news, admin, data):
    base = "/NewsMgt/NWTopicMgt.aspx?NWSortID=%d&" % data["top_id"]
    r = mgt(admin, news, base + "DNOrdID=%d" % data["second_id"])
    assert r.text.index(data["first"]) < r.text.index(data["second"])
    mgt(admin, news, base + "UPOrdID=%d" % data["second_id"])
    r = mgt(admin, news, base + "UPOrdID=%d" % data["second_id"])
    assert "修改成功" in r.text and r.text.index(data["second"]) < r.text.index(data["first"])
    assert ">0 <a href=\"NWTopicMgt.aspx?NWSortID=%d&UPOrdID=%d\"" % (data["top_id"], data["second_id"]) in r.text


def test_topic_image_goes_under_newsimg(news, admin, data):
    caption = "图片" + uid()
    png = b"\x89PNG\r\n\x1a\n" + b"\0" * 16
    add_topic(admin, news, data["child_id"], caption, "有图",
              files={TOPIC_FORM + "FileImg": ("a.png", png, "image/png")})
    tid = topic_id(admin, news, data["child_id"], caption)
    r = browser().get(news + NEWS + "/Topic/NewsView.aspx?N=%d" % tid, timeout=300)
    src = re.search(r'<img src="(/News/NewsImg/[^"]+\.png)"', r.text).group(1)
    assert browser().get(news + src, timeout=60).content == png


def test_topic_image_must_be_a_picture(news, admin, data):
    r = add_topic(admin, news, data["child_id"], "坏图" + uid(), "x",
                  files={TOPIC_FORM + "FileImg": ("a.txt", b"text", "text/plain")})
    assert "MessageId=31" in r.url and "图片格式不正确，只允许上传jpg,gif,png格式的图片" in r.text


def test_topic_pages_need_a_sort(news, admin):
    r = mgt(admin, news, "/NewsMgt/NWTopicMgt.aspx")
    assert r.url.endswith("/News/MiniMessage.aspx?MessageId=4") and "参数错误" in r.text


def test_topic_pre_delete_hides_it_from_the_public(news, admin, data):
    caption = "预删" + uid()
    add_topic(admin, news, data["child_id"], caption, "x")
    tid = topic_id(admin, news, data["child_id"], caption)
    r = mgt(admin, news, "/NewsMgt/NWTopicMgt.aspx?NWSortID=%d&PreDelID=%d" % (data["child_id"], tid))
    assert "NoDelID=%d" % tid in r.text
    r = browser().get(news + NEWS + "/Topic/NewsList.aspx?S=%d" % data["child_id"], timeout=300)
    assert caption not in r.text
    r = mgt(admin, news, "/NewsMgt/NWTopicMgt.aspx?NWSortID=%d&DelID=%d" % (data["child_id"], tid))
    assert "删除成功" in r.text and caption not in r.text


# 5. Recommended news

def test_recommend_once_then_list_order_and_remove(news, admin, data):
    base = "/NewsMgt/NWCreamMgt.aspx?NWSortID=%d" % data["top_id"]
    r = mgt(admin, news, base + "&NWTopicID=%d" % data["first_id"])
    assert "推荐成功" in r.text and "取消推荐" in r.text
    r = mgt(admin, news, base + "&NWTopicID=%d" % data["first_id"])
    assert "该新闻已经推荐过了" in r.text
    r = mgt(admin, news, "/NewsMgt/NWCreamList.aspx?NWSortID=%d" % data["top_id"])
    assert data["first"] in r.text
    cream = int(re.search(r"UpdateID=(\d+)", r.text).group(1))
    url = news + NEWS + base + "&UpdateID=%d" % cream
    r = admin.get(url, timeout=300)
    assert data["first"] in r.text
    r = submit(admin, url, r.text, {"ddlListOrder": "1"}, "$btnUpdate")
    assert "修改成功" in r.text
    r = browser().get(news + NEWS + "/Topic/NWIndex.aspx?S=%d" % data["top_id"], timeout=300)
    assert "推荐新闻" in r.text and data["first"] in r.text
    r = mgt(admin, news, base + "&DelIDs=%d," % cream)
    assert "保存成功" in r.text and data["first"] not in r.text


# 6. Full text index

def test_full_text_switch_and_fill(news, admin, data):
    url = news + NEWS + "/BasicMgt/FullTextMgt.aspx"
    r = admin.get(url, timeout=300)
    if "已开启" in r.text:
        r = submit(admin, url, r.text, {}, "$btnIsFullText")
    r = submit(admin, url, r.text, {}, "$btnIsFullText")
    assert "设置成功" in r.text and "已开启" in r.text
    r = submit(admin, url, r.text, {}, "$btnFull")
    assert "全文索引已开始完全填充" in r.text
    r = submit(admin, url, r.text, {}, "$btnIn")
    assert "全文索引已开始增量填充" in r.text
    r = mgt(admin, news, "/NewsMgt/NWTopicSearch.aspx?NWSortID=%d&SearchKey=alpha" % data["top_id"])
    assert data["first"] in r.text and data["second"] not in r.text
    r = mgt(admin, news, "/NewsMgt/NWTopicSearch.aspx?NWSortID=%d&SearchKey=alpha%%20%%20zzzz" % data["top_id"])
    assert data["first"] in r.text and data["second"] not in r.text
    r = admin.get(url, timeout=300)
    r = submit(admin, url, r.text, {}, "$btnIsFullText")
    assert "已关闭" in r.text


# 7. Public pages

def test_public_index_list_view_and_search(news, data):
    s = browser()
    r = s.get(news + NEWS + "/Topic/NWIndex.aspx?S=%d" % data["top_id"], timeout=300)
    assert data["first"] in r.text and data["second"] in r.text and data["child"] in r.text
    assert '<input type="hidden" name="S" value="%d" />' % data["top_id"] in r.text
    r = s.get(news + NEWS + "/Topic/NewsView.aspx?N=%d" % data["second_id"], timeout=300)
    assert "正文二 beta" in r.text and data["first"] in r.text
    r = s.get(news + NEWS + "/Topic/NewsSearch.aspx?S=%d&SearchKey=beta" % data["top_id"], timeout=300)
    assert data["second"] in r.text and data["first"] not in r.text


def test_public_view_needs_a_topic(news):
    r = browser().get(news + NEWS + "/Topic/NewsView.aspx", timeout=300)
    assert r.url.endswith("/News/Message.aspx?MessageId=4") and "参数错误" in r.text


# 8. Part settings

def test_sort_becomes_a_site_menu(news, admin, data):
    url = news + NEWS + "/BasicMgt/SiteMenuItem.aspx"
    r = admin.get(url, timeout=300)
    assert data["top"] in r.text
    r = admin.post(url, data=dict(form_fields(r.text), NWSortID=str(data["top_id"])), timeout=300)
    assert "添加成功" in r.text and "/Topic/NWIndex.aspx?S=%d" % data["top_id"] in r.text
    r = browser().get(news + NEWS + "/Topic/NWIndex.aspx?S=%d" % data["top_id"], timeout=300)
    assert 'href="/News/Topic/NWIndex.aspx?S=%d"' % data["top_id"] in r.text


def test_model_style_add_and_list(news, admin):
    url = news + NEWS + "/BasicMgt/ModelStyleMgt.aspx"
    r = admin.get(url, timeout=300)
    code = "[LoopStart]{Caption}[LoopEnd]" + uid()
    r = submit(admin, url, r.text, {"txtStyleNo": "9", "txtStyleCode": code, "txtTableColumn": "Caption"}, "$btnSend",
               {"ctl00$ChpCenter3$ModelStyleMgt_1_1$StyleIcon": ("", b"")})
    assert "添加成功" in r.text and code in r.text
    style = re.findall(r"DelID=(\d+)", r.text)[-1]
    r = mgt(admin, news, "/BasicMgt/ModelStyleMgt.aspx?DelID=" + style)
    assert "删除成功" in r.text
    r = submit(admin, url, admin.get(url, timeout=300).text, {"txtStyleNo": "8", "txtStyleCode": code + "b", "txtTableColumn": "Caption"},
               "$btnSend", {"ctl00$ChpCenter3$ModelStyleMgt_1_1$StyleIcon": ("i.png", b"x")})
    assert code + "b" not in admin.get(url.replace("StyleMgt", "StyleList"), timeout=300).text


def test_sort_binds_a_page_block(news, admin, data):
    url = news + NEWS + "/BasicMgt/DefaultModelItem.aspx?ModelPageID=1"
    r = admin.get(url, timeout=300)
    r = admin.post(url, data=dict(form_fields(r.text), NWSortID=str(data["top_id"])), timeout=300)
    assert "添加成功" in r.text and "模块类型：绑定" in r.text
    model = int(re.search(r"UpdateID=(\d+)", r.url).group(1))
    r = mgt(admin, news, "/BasicMgt/DefaultModelList.aspx?ModelPageID=1")
    assert data["top"] in r.text
    page = browser().get(news + "/Main/Model/Default.aspx", timeout=300).text  # the template page of ModelPageID 1
    assert data["first"] in page and data["second"] in page
    r = mgt(admin, news, "/BasicMgt/DefaultModelMgt.aspx?ModelMode=4&ModelPageID=1&DelID=%d" % model)
    assert "删除成功" in r.text and data["top"] not in r.text
    name, url, form = "无图" + uid(), news + NEWS + "/BasicMgt/DefaultModelMgt.aspx?ModelMode=2&ModelPageID=0", "ctl00$ChpCenter3$DefaultModelMgt_1_1$"
    r = submit(admin, url, admin.get(url, timeout=300).text, {"txtModelName": name, form + "rblShowType": "1"}, "$btnSend", {form + "FileImg": ("", b"")})
    assert "请上传文件" in r.text and name not in mgt(admin, news, "/BasicMgt/DefaultModelList.aspx").text  # no file: no block


# 9. Common pages

def test_common_pages(news, admin):
    s = browser()
    assert s.get(news + NEWS + "/Default.aspx", timeout=300).status_code == 200
    r = s.get(news + NEWS + "/MiniDefault.aspx", timeout=300)
    assert r.url.endswith("/Main/MiniDefault.aspx")
    assert "参数错误" in s.get(news + NEWS + "/MiniMessage.aspx?MessageId=4", timeout=300).text
    r = s.get(news + NEWS + "/Ajax.aspx?AjaxTemplate=AjaxFileInfo/SiteFileTool", timeout=300)
    assert r.status_code == 200 and "EditImageList" in r.text
    r = s.get(news + NEWS + "/Ajax.aspx?AjaxTemplate=/Main/MiniCtrl/MiniHead", timeout=300)
    assert '<div id="AjaxCallBackForm"></div>' in r.text
