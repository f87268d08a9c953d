/*
 * Code-behind for the admin login form: it checks the typed name and password with forms
 * authentication and, on success, issues the cookie and redirects.
 */
using System;
using System.Web.Security;

public partial class manage_Login : System.Web.UI.Page
{
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string name = txtUserName.Text.Trim();
        if (FormsAuthentication.Authenticate(name, txtPassword.Text))
        {
            //Mono 在没有 ReturnUrl 时转到 /index.aspx，不是 defaultUrl
            if (Request.QueryString["ReturnUrl"] == null)
            {
                FormsAuthentication.SetAuthCookie(name, false);
                // This one-argument Redirect ends the response, so the call below runs only when a
                // ReturnUrl is present.
                Response.Redirect(FormsAuthentication.DefaultUrl);
            }
            FormsAuthentication.RedirectFromLoginPage(name, false);
        }
        else
        {
            lblMessage.Text = "用户名或密码错误!";
        }
    }
}
