/*
 * Checks the login flow against the running site. Anonymous access is sent to the login page
 * before any page code runs, a wrong password stays on the login page, and a right one lands on
 * the ReturnUrl or on the page list.
 */
using Xunit;

namespace EvreTix.Tests
{
    public class LoginTests
    {
        [Fact]
        public void Anonymous_visitor_is_sent_to_login_and_page_code_does_not_run()
        {
            // This request would delete page 3 if the page code ran; HttpClient follows the
            // redirect, so RequestMessage holds the final login URL.
            var response = new Site().Get("manage/Flex/FlexItemManage.aspx?menu=del&id=3");
            Assert.Equal("/manage/Login.aspx", response.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("ReturnUrl=%2fmanage%2fFlex%2fFlexItemManage.aspx%3fmenu%3ddel%26id%3d3", response.RequestMessage.RequestUri.Query);
            Assert.Contains("txtPassword", Site.Text(response));
            // Page 3 still being there shows the redirect stopped the page before its delete.
            Assert.Equal("1", Site.Sql("select count(*) from MuPage where U_PageID=3"));
        }

        [Fact]
        public void Wrong_password_stays_on_login_and_right_one_reaches_return_url_or_page_list()
        {
            var site = new Site();
            string url = "manage/Login.aspx?ReturnUrl=%2fmanage%2fFlex%2fshowmy.aspx%3fid%3d2";
            var wrong = site.Post(url, "txtUserName", "admin", "txtPassword", "wrong", "btnLogin", "登录");
            Assert.Equal("/manage/Login.aspx", wrong.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("用户名或密码错误", Site.Text(wrong));

            var right = site.Post(url, "txtUserName", "admin", "txtPassword", "admin888", "btnLogin", "登录");
            Assert.Equal("/manage/Flex/showmy.aspx?id=2", right.RequestMessage.RequestUri.PathAndQuery);
            Assert.Contains("id=\"Image1\"", Site.Text(right));

            // A fresh Site has no cookie and this post has no ReturnUrl, so it exercises the
            // DefaultUrl branch of the login code.
            var direct = new Site().Post("manage/Login.aspx", "txtUserName", "admin", "txtPassword", "admin888", "btnLogin", "登录");
            Assert.Equal("/manage/Flex/FlexItemManage.aspx", direct.RequestMessage.RequestUri.AbsolutePath);
        }
    }
}
