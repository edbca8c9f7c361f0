import pytest

from conftest import browser


@pytest.mark.fresh
def test_fresh_site_sends_visitor_to_install_step1(base_url):
    s = browser()
    r = s.get(base_url + "/Main/MiniDefault.aspx", timeout=300)
    assert r.status_code == 200
    assert r.url.endswith("/Main/Install/Default.aspx")
    assert "环境检查" in r.text
    assert "目录写入权限" in r.text
    # Every check passes on this host, so step 1 enables its button.
    assert 'value="下一步"' in r.text and "disabled" not in r.text
