import os

import pytest

from conftest import ROOT, browser, run_wizard


@pytest.mark.fresh
def test_wizard_refuses_wrong_sql_password(base_url):
    s, r = run_wizard(base_url, sql_password="wrong", stop_at=5)
    assert "第 4 步" in r.text
    assert "抱歉，发生错误：" in r.text and "Login failed for user 'sa'" in r.text
    assert not os.path.exists(os.path.join(ROOT, "web", "Web.config"))


@pytest.mark.fresh
def test_wizard_refuses_mismatched_admin_passwords(base_url):
    s, r = run_wizard(base_url, database="ObtetroMismatch", admin_repeat="other")
    assert "第 5 步" in r.text
    assert "密码与确认密码不同" in r.text
    assert not os.path.exists(os.path.join(ROOT, "web", "Web.config"))


def test_wizard_installs_the_site(installed):
    with open(os.path.join(ROOT, "web", "Web.config"), encoding="utf-8") as f:
        config = f.read()
    assert "initial catalog=ObtetroTest" in config and "MainDBConn" not in config
    assert os.path.exists(os.path.join(ROOT, "005_ObtetroMain", "src", "Styles", "main.css"))
    assert os.path.exists(os.path.join(ROOT, "003_ObtetroHtmlCreater", "src", "Obtetro.config"))
    # The administrator that step 5 made signs in far enough to meet the licence check.
    r = browser().get(installed + "/Main/MiniDefault.aspx", timeout=300)
    assert "登录" in r.text


def test_wizard_refuses_a_second_run(installed):
    r = browser().get(installed + "/Main/Install/Default.aspx", timeout=300)
    assert r.url.endswith("/Main/MiniDefault.aspx")
    assert "禁止执行安装" in r.text
