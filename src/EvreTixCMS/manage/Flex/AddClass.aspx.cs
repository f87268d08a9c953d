/*
 * Provides the admin form for adding or editing an album template class, linked to a product and a
 * layout option. Page_Load fills the product list on the first request. In edit mode it also loads
 * the class and plants a hidden "hiddenid" field in the form. The submit handler reads that id
 * back from the posted form: 0 means insert, anything else means update. The size is kept as one
 * "first|second" string, split apart on load and joined again on save.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public partial class manage_Flex_Addclass : CustomerPageAction
{
    protected EvreTix.BLL.B_MuProduct pll=new EvreTix.BLL.B_MuProduct();
    protected EvreTix.BLL.B_MuClass muclass=new EvreTix.BLL.B_MuClass();
    protected void Page_Load(object sender, EventArgs e)
    {
        function.AccessRulo();
        B_Admin adminBll = new B_Admin();
        adminBll.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            DataTable dt = pll.Select_All();
            cl_PClass.DataSource = dt;
            cl_PClass.DataValueField = "p_ID";
            cl_PClass.DataTextField = "p_Name";
            cl_PClass.DataBind();
            // The empty-valued item goes first so that no product is preselected.
            cl_PClass.Items.Insert(0, new ListItem("选择产品", ""));
            if (Request.QueryString["menu"] == "edit")
            {
                LblTitle.Text = "修改像册模板分类";
                // The hidden field is created in code rather than markup, and only on the first
                // request. It is rendered into form1, so its value returns as
                // Request.Form["hiddenid"] on submit even though the control is not rebuilt on
                // postback.
                HiddenField id = new HiddenField();
                id.ID = "hiddenid";
                int ID = DataConverter.CLng(Request.QueryString["id"]);
                id.Value = ID.ToString();
                form1.Controls.Add(id);
                M_MuClass mu = muclass.GetSelect(ID);
                classname.Text = mu.cl_Name;
                classnum.Text = mu.cl_Num.ToString();
                cl_PClass.SelectedValue = mu.cl_PClass.ToString();
                string G = mu.cl_GuiGe;
                string[] GuiGe;
                // The size is split only when it holds a separator. For "200|300", G1 gets 200 and
                // G2 gets 300; a value with no "|" leaves both boxes empty.
                if (G != "" && G.IndexOf("|") > -1)
                {
                    GuiGe = G.Split('|');
                    G1.Text = GuiGe[0];
                    G2.Text = GuiGe[1];
                }
                paiban.SelectedValue = mu.cl_Paiban.ToString();
            }
        }
    }
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {

        int ID = 0;
        // The hidden field is only in the form in edit mode, so on a plain add this stays 0 and
        // the insert branch runs.
        if (Request.Form["hiddenid"] != null)
        {
            ID = DataConverter.CLng(Request.Form["hiddenid"]);
        }
        M_MuClass mu = new M_MuClass();
        mu.cl_Name = classname.Text;
        mu.cl_Num = DataConverter.CLng(classnum.Text);
        // This is the inverse of the split on load: the boxes "200" and "300" are saved as
        // "200|300".
        mu.cl_GuiGe = G1.Text.Trim() + "|" + G2.Text.Trim();
        mu.cl_PClass = DataConverter.CLng(cl_PClass.SelectedValue);
        mu.cl_Paiban = DataConverter.CLng(paiban.SelectedValue);
        mu.cl_Class = cl_Class.Value;
        if (ID == 0)
        {
            muclass.GetInsert(mu);
            Response.Write("<script>alert('添加成功!');location.href='Addclass.aspx';</script>");
            return;
        }
        else
        {
            mu.cl_ID = ID;
            muclass.GetUpdate(mu);
            Response.Write("<script>alert('修改成功!');location.href='ClassManage.aspx';</script>");
        }
        
    }
}
