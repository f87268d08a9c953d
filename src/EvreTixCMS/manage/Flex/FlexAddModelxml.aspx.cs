/*
 * Edits the item layout for one album page and saves it into the page record. The record's U_Xml
 * holds the generated item list, then the "{xml_content}" marker, then the raw editor HTML.
 * Page_Load pushes that raw HTML back into the "mapIframe" editor. It also sizes the preview image
 * and the iframe from the template's "a|b" size. On save, Button3 splits the posted HTML on "<img"
 * and reads each image's colour and position. It turns them into img, text or model items, which
 * are stored ahead of the marker. The id comes from the query string and is kept in ViewState for
 * the button handlers.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Text.RegularExpressions;
using EvreTix.BLL;
using EvreTix.Common;

public partial class manage_Flex_AddModelxml : CustomerPageAction
{
    protected EvreTix.BLL.B_MuPage Pll = new EvreTix.BLL.B_MuPage();
    protected EvreTix.BLL.B_MuTemp tll = new EvreTix.BLL.B_MuTemp();
    protected void Page_Load(object sender, EventArgs e)
    {
        function.AccessRulo();
        B_Admin adminBll = new B_Admin();
        adminBll.CheckIsLogin();
        // This runs on every request, postbacks too, so ViewState["id"] always holds the id from
        // the current URL.
        int ID = DataConverter.CLng(Request.QueryString["id"]);
        ViewState["id"] = ID;
        EvreTix.Model.M_MuPage mu = Pll.GetSelect(ID);
        if (mu.U_Xml != "" && mu.U_Xml.IndexOf("{xml_content}") > -1)
        {
            // Element 1 is the raw HTML saved after the marker by Button3. The item list before
            // the marker is not used here.
            string[] Array1 = mu.U_Xml.Split(new string[] { "{xml_content}" }, StringSplitOptions.None);
            string xml = Array1[1];
            if (!Page.IsPostBack)
            {
                // The HTML is only injected on the first request. Double quotes become single
                // quotes and the text is then JavaScript-encoded, so it fits inside the
                // double-quoted literal appended to the iframe body.
                Label1.Text = "<script>window.onload=function(){mapIframe.document.body.innerHTML+=\"" +
                    HttpUtility.JavaScriptStringEncode(xml.Replace("\"", "'")) +
                    "\";}</script>";
            }
        }

        EvreTix.Model.M_MuTemp mut = tll.GetSelect(mu.U_Tid);
        string G = mut.Mu_Guige;
        string U_PageUrl = mu.U_PageUrl;
        if (U_PageUrl != "" && U_PageUrl.IndexOf("|") > -1 && G != "" && G.IndexOf("|") > -1)
        {
            string[] array1 = G.Split('|');
            string[] Array2 = U_PageUrl.Split('|');
            // The second part of U_PageUrl is a path relative to the site root, reached from this
            // folder through "../../".
            Image1.ImageUrl = "../../" + Array2[1];
            // This scales the template so its first number maps to 580 pixels. For a size of
            // "290|400": jg = 2, width = 400*2 = 800 and height = 290*2 = 580.
            float jg = 580f / DataConverter.CLng(array1[0]);
            float width = DataConverter.CLng(array1[1]) * jg;
            float height = DataConverter.CLng(array1[0]) * jg;
            Image1.Width = Unit.Parse(((int)width).ToString());
            Image1.Height = Unit.Parse(((int)height).ToString());
        }

        if (G != "" && G.IndexOf("|") > -1)
        {
            string[] array1 = G.Split('|');

            float jg = 580f / DataConverter.CLng(array1[0]);
            float width = DataConverter.CLng(array1[1]) * jg;
            float height = DataConverter.CLng(array1[0]) * jg;
            // The same scaling sets the iframe's size through a startup script, so the editor
            // surface matches the preview image.
            this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>var obc = $('mapIframe');obc.style.width=\"" + width + "\";obc.style.height=\"" + height + "\";</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // This echoes the iframe's posted value back to the browser, HTML-encoded so it shows as
        // text.
        Response.Write(Server.HtmlEncode(Request.Form["mapIframe"]));
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        //保存
        int ID = DataConverter.CLng(ViewState["id"]);
        // The posted HTML is lowercased before anything else. The colour checks below depend on
        // that, and the stored raw HTML is lowercased too.
        string Str = Request.Form["HiddenField1"].ToLower();
        StringBuilder sbd = new StringBuilder();

        foreach (string sd in Str.Split(new string[] { "<img" }, StringSplitOptions.None))
        {
            string Hid = "";
            string Wid = "";
            // The bottom border colour decides the item type: blue is img, red is text, yellow is
            // model. Chunks with none of these add nothing.
            if (sd.IndexOf("border-bottom-color: blue") > -1)
            {
                sbd.Append("<item type=\"img\">");
                string SS = "";
                try
                {
                    // This finds a "top: …px; … left: …;" run. Removing the labels, "px" and
                    // spaces leaves "x;y;". For example, "top: 10px; left: 20px;" becomes
                    // "10;20;", giving x=10 and y=20.
                    Regex re = new Regex("(top:(.*?).*px;(.*?).*left:(.*?).*;)", RegexOptions.IgnoreCase);
                    SS = re.Match(sd).Value;
                    string sss = SS.Replace("top: ", "").Replace("left: ", "").Replace("px", "").Replace(" ", "");
                    // Width and height are extracted the same way, so "width: 50px; height: 30px;"
                    // yields 50 and 30.
                    re = new Regex("(width:(.*?).*px;(.*?).*height:(.*?).*;)", RegexOptions.IgnoreCase);
                    SS = re.Match(sd).Value;
                    string sss1 = SS.Replace("width: ", "").Replace("height: ", "").Replace("px", "").Replace(" ", "");
                    string[] array = sss1.Split(';');
                    string[] array1 = sss.Split(';');
                    string x = array1[0];
                    string y = array1[1];
                    Wid = array[0];
                    Hid = array[1];
                    sbd.Append("<x>" + x + "</x>");
                    sbd.Append("<y>" + y + "</y>");
                    sbd.Append("<width>" + Wid + "</width>");
                    sbd.Append("<height>" + Hid + "</height>");
                }
                catch (Exception ex)
                {
                }
                sbd.Append("</item>");
            }

            else if (sd.IndexOf("border-bottom-color: red") > -1)
            {
                sbd.Append("<item type=\"text\">");
                string SS = "";
                try
                {
                    Regex re = new Regex("(top:(.*?).*px;(.*?).*left:(.*?).*;)", RegexOptions.IgnoreCase);
                    SS = re.Match(sd).Value;
                    string sss = SS.Replace("top: ", "").Replace("left: ", "").Replace("px", "").Replace(" ", "");
                    re = new Regex("(width:(.*?).*px;(.*?).*height:(.*?).*;)", RegexOptions.IgnoreCase);
                    SS = re.Match(sd).Value;
                    string sss1 = SS.Replace("width: ", "").Replace("height: ", "").Replace("px", "").Replace(" ", "");
                    string[] array = sss1.Split(';');
                    string[] array1 = sss.Split(';');
                    string px = array1[0];
                    string py = array1[1];
                    Wid = array[0];
                    Hid = array[1];
                    sbd.Append("<x>" + px + "</x>");
                    sbd.Append("<y>" + py + "</y>");
                    sbd.Append("<width>" + Wid + "</width>");
                    sbd.Append("<height>" + Hid + "</height>");

                }
                catch (Exception ex)
                {
                }
                sbd.Append("</item>");
            }
            else if (sd.IndexOf("border-bottom-color: yellow") > -1)
            {
                sbd.Append("<item type=\"model\">");
                string SS = "";
                try
                {
                    Regex re = new Regex("(top:(.*?).*px;(.*?).*left:(.*?).*;)", RegexOptions.IgnoreCase);
                    SS = re.Match(sd).Value;
                    string sss = SS.Replace("top: ", "").Replace("left: ", "").Replace("px", "").Replace(" ", "");
                    re = new Regex("(width:(.*?).*px;(.*?).*height:(.*?).*;)", RegexOptions.IgnoreCase);
                    SS = re.Match(sd).Value;
                    string sss1 = SS.Replace("width: ", "").Replace("height: ", "").Replace("px", "").Replace(" ", "");
                    string[] array = sss1.Split(';');
                    string[] array1 = sss.Split(';');
                    string mx = array1[0];
                    string my = array1[1];
                    Wid = array[0];
                    Hid = array[1];
                    sbd.Append("<x>" + mx + "</x>");
                    sbd.Append("<y>" + my + "</y>");
                    sbd.Append("<width>" + Wid + "</width>");
                    sbd.Append("<height>" + Hid + "</height>");
                }
                catch (Exception ex)
                {
                }
                sbd.Append("</item>");
            }
        }
        {
            //修改到数据库
            EvreTix.Model.M_MuPage mu = Pll.GetSelect(ID);
            // The item list goes before the marker and the untouched editor HTML after it, which
            // is the layout Page_Load splits on.
            mu.U_Xml = sbd.ToString() + "{xml_content}" + Str;
            mu.U_PageID = ID;
            Pll.GetUpdate(mu);
            Response.Write("<script>alert('操作成功!');location.href='FlexItemManage.aspx';</script>");
        }
    }
    protected void Button5_Click(object sender, EventArgs e)
    {

        int ID = DataConverter.CLng(ViewState["id"]);
        EvreTix.Model.M_MuPage mu = Pll.GetSelect(ID);
        // This goes back to the page list of the template this page belongs to.
        Response.Redirect("AddItempage.aspx?id=" + mu.U_Tid);
    }
    protected void Button2_Click1(object sender, EventArgs e)
    {

    }
}
