"""The COProduct part: its wizard, product sorts, products, recommendations, inquiries, public pages."""
import os
import re
import uuid

import pytest

from conftest import ROOT, SA_PASSWORD, SQL_PORT, browser, form_fields, post_form, submit_name, wizard_step

PART = "/COProduct"
PNG = (b"\x89PNG\r\n\x1a\n\x00\x00\x00\rIHDR\x00\x00\x00\x01\x00\x00\x00\x01\x08\x06\x00\x00\x00\x1f\x15\xc4\x89"
       b"\x00\x00\x00\rIDATx\x9cc\xf8\xff\xff?\x00\x05\xfe\x02\xfe\xa7\x35\x81\x84\x00\x00\x00\x00IEND\xaeB`\x82")


def text(page):
    return " ".join(re.sub(r"<[^>]+>", " ", page).split())


@pytest.fixture(scope="module")
def part(installed):
    """COProduct installed through its own wizard (skipped when an earlier run installed it)."""
    if not os.path.exists(os.path.join(ROOT, "006_ObtetroCOProduct", "src", "Obtetro.config")):
        s = browser()
        url = installed + PART + "/Install/Default.aspx"
        r = s.get(url, timeout=300)
        r = wizard_step(s, url, r.text, {})
        r = wizard_step(s, url, r.text, {}, agree=True)
        assert "COProduct.sql" in r.text
        r = wizard_step(s, url, r.text, {})
        r = wizard_step(s, url, r.text, {"txtSqlIP": "127.0.0.1," + SQL_PORT, "txtSqlUser": "sa",
                                         "txtSqlPass": SA_PASSWORD})
        assert "安装完成" in r.text, r.text[-2000:]
    return installed


def add_sort(admin, base, name, **values):
    url = base + PART + "/COPMgt/COPSortMgt.aspx"
    r = admin.get(url)
    values = dict({"txtSortName": name}, **values)
    return post_form(admin, url, r.text, values, "$btnSend")


def sort_id(page, name):
    return int(re.search(r"COPItemList\.aspx\?COPSortID=(\d+)' >" + re.escape(name) + "<", page).group(1))


def save_item(admin, url, values, button="$btnSend", image=True):
    """The product form as a browser sends it: multipart, with both image inputs (empty unless image)."""
    r = admin.get(url)
    data = form_fields(r.text)
    for key, value in values.items():
        data[[k for k in data if k.endswith("$txtPDName")][0].replace("txtPDName", key)] = value
    name, label = submit_name(r.text, suffix=button)
    data[name] = label
    files = {}
    for tag in re.findall(r'<input[^>]*type="file"[^>]*>', r.text):
        files[re.search(r'name="([^"]*)"', tag).group(1)] = ("p.png", PNG, "image/png") if image else ("", b"")
    return admin.post(url, data=data, files=files, timeout=300)


def add_item(admin, base, sort, name, price="100", image=True):
    url = base + PART + "/COPMgt/COPItemMgt.aspx?COPSortID=%d" % sort
    return save_item(admin, url, {"txtPDName": name, "txtPDText": "<p>%s 的介绍</p>" % name, "txtPrice": price,
                                  "txtPMPrice": "90", "txtPDDate": "2026-12-01"}, image=image)


def item_id(page, name):
    return int(re.search(r"COPItemView\.aspx\?I=(\d+)\">" + re.escape(name) + "<", page).group(1))


@pytest.fixture(scope="module")
def catalog(part, admin):
    """One sort with two products, made through the admin pages."""
    tag = uuid.uuid4().hex[:6]
    sort_name, items = "电脑" + tag, ["笔记本" + tag, "台式机" + tag]
    r = add_sort(admin, part, sort_name)
    sort = sort_id(r.text, sort_name)
    for name in items:
        r = add_item(admin, part, sort, name)
        assert "添加成功" in r.text
    return {"sort": sort, "sort_name": sort_name, "items": {n: item_id(r.text, n) for n in items}, "tag": tag}


def test_second_install_is_refused(part):
    r = browser().get(part + PART + "/Install/Default.aspx")
    assert r.url.endswith(PART + "/MiniMessage.aspx")
    assert "错误，禁止执行安装" in r.text


def test_admin_index_stops_at_licence(part, admin):
    r = admin.get(part + PART + "/SysMgt/AdminIndex.aspx", allow_redirects=False)
    assert r.headers["Location"].startswith(PART + "/LicenseMgt/LicenseUp.aspx?MessageId=23")
    r = browser().get(part + PART + "/COPMgt/COPSortList.aspx", allow_redirects=False)
    assert r.headers["Location"].startswith("/Main/MiniMessage.aspx?MessageId=3")


def test_sort_add_list_predelete_restore(part, admin, catalog):
    r = admin.get(part + PART + "/COPMgt/COPSortList.aspx")
    assert catalog["sort_name"] in r.text and "产品分类" in r.text
    sort = catalog["sort"]
    r = admin.get(part + PART + "/COPMgt/COPSortMgt.aspx?PreDelID=%d" % sort)
    assert "删除成功" in r.text and "NoDelID=%d'" % sort in r.text
    r = admin.get(part + PART + "/COPMgt/COPSortMgt.aspx?NoDelID=%d" % sort)
    assert "恢复成功" in r.text and "PreDelID=%d'" % sort in r.text
    name = "<新品>" + uuid.uuid4().hex[:6]  # a name is shown as the text typed
    shown = name.replace("<", "&lt;").replace(">", "&gt;")
    r = add_sort(admin, part, name)
    sort = sort_id(r.text, shown)
    for page in (r.text, browser().get(part + PART + "/Product/COPIndex.aspx?S=%d" % sort).text):
        assert shown in page and name not in page
    admin.get(part + PART + "/COPMgt/COPSortMgt.aspx?DelID=%d" % sort)


def test_sort_page_size_must_be_a_number(part, admin):
    r = add_sort(admin, part, "错" + uuid.uuid4().hex[:6], txtPageSize="abc")
    assert "MessageId=13" in r.url and "分页条数格式不正确" in r.text


def test_sort_with_products_is_not_deleted(part, admin, catalog):
    r = admin.get(part + PART + "/COPMgt/COPSortMgt.aspx?DelID=%d" % catalog["sort"])
    assert "该分类下还有产品" in r.text and catalog["sort_name"] in r.text


def test_products_listed_with_image_and_searched(part, admin, catalog):
    r = admin.get(part + PART + "/COPMgt/COPItemList.aspx?COPSortID=%d" % catalog["sort"])
    for name in catalog["items"]:
        assert name in r.text
    first = min(catalog["items"].values())
    assert browser().get(part + PART + "/ItemImg/000001/%d.png" % first).content == PNG
    r = admin.get(part + PART + "/COPMgt/COPItemSearch.aspx?COPSortID=0&SearchKey=" + "台式机" + catalog["tag"])
    assert "台式机" + catalog["tag"] in r.text and "笔记本" + catalog["tag"] not in r.text


def test_product_price_must_be_a_number(part, admin, catalog):
    admin.get(part + PART + "/COPMgt/COPItemList.aspx?COPSortID=%d" % catalog["sort"])
    r = add_item(admin, part, catalog["sort"], "坏价格", price="abc", image=False)
    assert "价格格式不正确" in r.text


def test_product_edit_and_predelete(part, admin, catalog):
    sort, item = catalog["sort"], catalog["items"]["台式机" + catalog["tag"]]
    admin.get(part + PART + "/COPMgt/COPItemList.aspx?COPSortID=%d" % sort)
    url = part + PART + "/COPMgt/COPItemMgt.aspx?COPSortID=%d&UpdateID=%d" % (sort, item)
    assert "台式机" + catalog["tag"] in admin.get(url).text
    r = save_item(admin, url, {"txtPDText": "<p>新介绍</p>", "txtPrice": "2999"}, "$btnUpdate", image=False)
    assert "修改成功" in r.text and "2999" in r.text
    r = admin.get(part + PART + "/COPMgt/COPItemMgt.aspx?COPSortID=%d&PreDelID=%d" % (sort, item))
    assert "NoDelID=%d" % item in r.text
    assert "台式机" + catalog["tag"] not in browser().get(part + PART + "/Product/COPItemList.aspx?S=%d" % sort).text
    admin.get(part + PART + "/COPMgt/COPItemMgt.aspx?COPSortID=%d&NoDelID=%d" % (sort, item))


def test_recommend_once(part, admin, catalog):
    sort, item = catalog["sort"], catalog["items"]["笔记本" + catalog["tag"]]
    admin.get(part + PART + "/COPMgt/COPItemList.aspx?COPSortID=%d" % sort)
    r = admin.get(part + PART + "/COPMgt/COPCreamMgt.aspx?COPSortID=%d&COPItemID=%d" % (sort, item))
    assert "推荐成功" in r.text
    r = admin.get(part + PART + "/COPMgt/COPCreamMgt.aspx?COPSortID=%d&COPItemID=%d" % (sort, item))
    assert "该产品已经推荐过了" in r.text
    r = admin.get(part + PART + "/COPMgt/COPCreamList.aspx?COPSortID=%d" % sort)
    assert "笔记本" + catalog["tag"] in r.text
    r = browser().get(part + PART + "/Product/COPItemList.aspx?S=%d" % sort)
    assert "推荐产品" in r.text and r.text.count("笔记本" + catalog["tag"]) >= 2


def test_public_pages_show_the_catalog(part, catalog):
    v, sort, item = browser(), catalog["sort"], catalog["items"]["笔记本" + catalog["tag"]]
    r = v.get(part + PART + "/Product/COPIndex.aspx?S=%d" % sort)
    assert catalog["sort_name"] in r.text and "笔记本" + catalog["tag"] in r.text
    r = v.get(part + PART + "/Product/COPItemView.aspx?I=%d" % item)
    assert "笔记本" + catalog["tag"] in r.text and "的介绍" in r.text and "BigImg.aspx?ImgID=%d" % item in r.text
    r = v.get(part + PART + "/Product/BigImg.aspx?ImgID=%d&ImgExt=png&Title=x" % item)
    assert "/ItemImg/000001/%d.png" % item in r.text
    r = v.get(part + PART + "/Product/COPSearch.aspx", params={"S": sort, "SearchKey": "笔记本" + catalog["tag"]})
    assert "共 1 条" in r.text


def test_public_search_needs_a_key(part):
    r = browser().get(part + PART + "/Product/COPSearch.aspx?S=1&SearchKey=%20", allow_redirects=False)
    assert r.headers["Location"].startswith(PART + "/Message.aspx?MessageId=14")


def test_inquiry_posted_then_answered(part, admin, catalog):
    item, caption = catalog["items"]["笔记本" + catalog["tag"]], "采购" + catalog["tag"]
    v = browser()
    url = part + PART + "/Product/COPInquiryPost.aspx?COPItemID=%d" % item
    r = v.get(url)
    r = post_form(v, url, r.text, {"txtCaption": caption, "txtMatter": "报价", "txtCOName": "甲公司",
                                   "txtPostName": "张三", "txtEmail": "a@b.cn", "txtTelePhone": "010-1234"},
                  "btnSend")
    assert "MessageId=405" in r.url
    r = admin.get(part + PART + "/COPMgt/COPInquiryList.aspx?Status=0")
    inquiry = int(re.search(r"COPInquiryID=(\d+)\">" + caption, r.text).group(1))
    url = part + PART + "/COPMgt/COPInquiryMgt.aspx?COPInquiryID=%d" % inquiry
    r = admin.get(url)
    assert "甲公司" in r.text and "未处理" in r.text
    status = submit_name(r.text, suffix="$btnSend")[0].replace("btnSend", "rblStatus")
    r = post_form(admin, url, r.text, {status: "3"}, "$btnSend")
    assert "设置成功" in r.text and caption not in r.text
    assert caption in admin.get(part + PART + "/COPMgt/COPInquiryList.aspx?Status=3").text


def test_inquiry_needs_a_product(part):
    r = browser().get(part + PART + "/Product/COPInquiryPost.aspx", allow_redirects=False)
    assert r.headers["Location"].startswith(PART + "/Message.aspx?MessageId=4")


def test_site_menu_and_page_block_from_a_sort(part, admin, catalog):
    sort = catalog["sort"]
    url = part + PART + "/BasicMgt/SiteMenuItem.aspx"
    r = admin.get(url)
    data = form_fields(r.text)
    data.update({"COPSortID": str(sort), "btnAddMenu": "加入菜单"})
    r = admin.post(url, data=data)
    assert "SiteMenuMgt.aspx" in r.url and "添加成功" in r.text
    assert "/Product/COPIndex.aspx?S=%d" % sort in r.text
    url = part + PART + "/BasicMgt/DefaultModelItem.aspx?ModelPageID=1"
    r = admin.get(url)
    data = form_fields(r.text)
    data.update({"COPSortID": str(sort), "btnAddModel": "加入区块"})
    r = admin.post(url, data=data)
    assert "DefaultModelMgt.aspx" in r.url and "添加成功" in r.text
    page = browser().get(part + "/Main/Model/Default.aspx").text  # the template page of ModelPageID 1
    assert all('COPItemView.aspx?I=%s">%s</a>' % (i, name) in page for name, i in catalog["items"].items())
    r = admin.get(part + PART + "/BasicMgt/DefaultModelItem.aspx")
    assert catalog["sort_name"] in r.text
    assert "COPItemView.aspx" in admin.get(part + PART + "/BasicMgt/ModelStyleList.aspx").text
