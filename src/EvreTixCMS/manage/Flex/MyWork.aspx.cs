/*
 * Shows the files in the logged-in admin's work folder, "UploadFiles/ADImageCenter/<user
 * name>Work", as a paged list and deletes checked files. bindData builds the folder path from the
 * current login and gets the files, creating the folder when it is missing. It then pages them
 * into the repeater and rebuilds the navigation links and page drop-down. Page_Load calls bindData
 * on every request. The delete, page-change and page-size handlers call it again, so the list
 * reflects their changes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Linq;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public partial class manage_Flex_MyWork : CustomerPageAction
{
    protected string myName = "";
    protected string myWork = "Work";
    protected string userUrl = "UploadFiles/ADImageCenter";

    protected void Page_Load(object sender, EventArgs e)
    {
        B_Admin.CheckIsLogged();
        bindData();
    }

   
    public DirectoryInfo CreateInfo(string paramName)
    {
        String sDirName = Server.MapPath(paramName);
        return Directory.CreateDirectory(sDirName);
    }
    public void DeleteInfo(string paramName, bool Isdel)
    {
        String sDirName = Server.MapPath(paramName);
        Directory.Delete(sDirName, Isdel);
    }
    /// <summary>
    /// A missing folder is created and an empty array returned, so callers never see a missing
    /// directory.
    /// </summary>
    public FileInfo[] GetFiles(string paramName)
    {
        String sDirName = Server.MapPath(paramName);
        if (Directory.Exists(sDirName) == false)
        {
            CreateInfo(paramName);
            return new FileInfo[] { };
        }
        DirectoryInfo DI = new DirectoryInfo(sDirName);
        return DI.GetFiles();
    }

    /// <summary>
    /// This joins the matches for each pattern in turn. While the result so far is empty, the next
    /// pattern's matches replace it rather than being appended. An empty pattern array returns
    /// null.
    /// </summary>
    public FileInfo[] GetFiles(string paramName, string[] paramArray)
    {
        FileInfo[] FI = null;
        String sDirName = Server.MapPath(paramName);

        if (Directory.Exists(sDirName) == false)
        {
            CreateInfo(paramName);
            return new FileInfo[] { };
        }
        DirectoryInfo DI = new DirectoryInfo(sDirName);

        foreach (string s in paramArray)
        {
            if (FI == null)
            {
                FI = DI.GetFiles(s);
            }
            else if (FI.Length > 0)
            {
                try
                {
                    FI = FI.Concat(DI.GetFiles(s)).ToArray();
                }
                catch (Exception e)
                {
                    throw new Exception("length:" + FI.Length + " :" + e.Message + "length:" + DI.GetFiles(s).Length);
                }
            }
            else
            {
                FI = DI.GetFiles(s);
            }
        }
        return FI;
    }


    public void DeleteFile(string paramName)
    {
        string sFilePath = Server.MapPath(paramName);
        if (File.Exists(sFilePath))
        {
            System.IO.FileInfo file = new FileInfo(sFilePath);
            file.Delete();
        }
    }
    protected void btnDel_Click(object sender, EventArgs e)
    {

        if (Request.Form["chkImg"] != null && Request.Form["chkImg"] != "")
        {
            EvreTix.BLL.B_Admin adminBll = new EvreTix.BLL.B_Admin();
            string s= Request.Form["chkImg"];
            string[] array = s.Split(',');
            foreach (string item in array)
            {
                // Path.GetFileName keeps only the last part of each posted name, so the path is
                // always built inside the current user's folder.
                DeleteFile("/" + userUrl + "/" + adminBll.GetAdminLogin().UserName + myWork + "/" + Path.GetFileName(item));
            }
        }
        bindData();
    }
    public void bindData()
    {
        EvreTix.BLL.B_Admin adminBll = new EvreTix.BLL.B_Admin();
        adminBll.CheckIsLogin();
        string username = adminBll.GetAdminLogin().UserName;
        myName = username;
        FileInfo[] fi = GetFiles("~/" + userUrl + "/" + username + myWork);
        int GotoPage = 0;
        // A non-empty drop-down value wins over the CurrentPage query value. A missing query value
        // gives 0, which becomes page 1.
        if (DropDownList1 != null && DropDownList1.Text != "")
        {
            GotoPage = int.Parse(DropDownList1.Text);
        }
        else
        {
            GotoPage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
       
        int Currentpage = GotoPage;
        if (Currentpage <= 0)
        {
            Currentpage = 1;
        }

        PagedDataSource pds = new PagedDataSource();
        // With no files, the repeater is bound empty and the method returns before any paging
        // labels or links are set.
        if (fi == null || fi.Length == 0)
        {
            Repeater1.DataSource = new FileInfo[] { };
            Repeater1.DataBind();
            return;
        }
        pds.DataSource = fi;
        pds.PageSize = 40;
        // The page size comes from three sources, each overriding the one before: the default 40,
        // then the txtPage query value, then the txtPage box. With 95 files and size 40 there are
        // 3 pages.
        if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
        {
            pds.PageSize = Convert.ToInt32(Request.QueryString["txtPage"]);
        }

        if (txtPage.Text != null && txtPage.Text != "")
        {
            pds.PageSize = int.Parse(txtPage.Text);
        }
        pds.AllowPaging = true;
        pds.CurrentPageIndex = Currentpage - 1;
        Repeater1.DataSource = pds;
        Repeater1.DataBind();
        Allnum.Text = fi.Length + "";
        int pagess = pds.PageCount;
        int Uppagess = Currentpage - 1;
        int Downpagess = Currentpage + 1;
        int endpage = pagess;
        if (pagess <= Currentpage)
        {
            Downpagess = pagess;
            Downpage.Enabled = false;

        }
        else
        {
            Downpage.Enabled = true;
        }
        if (Uppagess <= 0)
        {
            Uppagess = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }
        // Each link carries txtPage, so a custom page size survives moving between pages.
        Toppage.Text = "<a href=?txtPage=" + txtPage.Text + "&Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?txtPage=" + txtPage.Text + "&Currentpage=" + Uppagess.ToString() + ">上一页</a>";
        Downpage.Text = "<a href=?txtPage=" + txtPage.Text + "&Currentpage=" + Downpagess.ToString() + ">下一页</a>";
        Endpage.Text = "<a href=?txtPage=" + txtPage.Text + "&Currentpage=" + endpage.ToString() + ">尾页</a>";
        Nowpage.Text = Currentpage.ToString();
        // Writing the size back into the box keeps it in force on the next postback.
        txtPage.Text = pds.PageSize.ToString();
        PageSize.Text = pagess.ToString();
        // The drop-down is rebuilt on every call because the page count can change after a delete
        // or a size change. The selection is set only when the current page exists.
        DropDownList1.Items.Clear();
        int I;
        for (I = 1; I <= pagess; I++)
        {
            DropDownList1.Items.Add(I.ToString());
        }
        if (Currentpage <= pagess)
        {
            DropDownList1.SelectedIndex = Currentpage - 1;
        }

    }
    protected void DropDownList1_TextChanged(object sender, EventArgs e)
    {
        bindData();
    }
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        bindData();
    }
}
