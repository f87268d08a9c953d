/*
 * Business classes that read and write the SQLite tables through SqlHelper and copy rows onto the
 * Model classes, plus a forms-authentication guard for admin pages. Each GetSelect runs a
 * parameterised query and copies the first row onto a fresh model. When no row matches, that model
 * keeps its defaults of 0 and empty strings. Insert, update and delete pass model values
 * positionally as @p0, @p1 and so on, and return ExecuteSql's affected-row count, so 0 means no
 * row matched.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using EvreTix.Common;
using EvreTix.DALFactory;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Admin
    {
        /// <summary>
        /// Instance form of the static check, for callers that hold a B_Admin.
        /// </summary>
        public void CheckIsLogin()
        {
            CheckIsLogged();
        }
        //未登录时转到登录页（带 ReturnUrl），不再执行页面代码
        public static void CheckIsLogged()
        {
            if (!HttpContext.Current.Request.IsAuthenticated)
            {
                // RawUrl keeps the query string and UrlEncode makes it a single parameter:
                // /manage/Flex/FlexItemManage.aspx?menu=del&id=3 becomes
                // ReturnUrl=%2fmanage%2fFlex%2fFlexItemManage.aspx%3fmenu%3ddel%26id%3d3, which
                // the login page sends the user back to.
                HttpContext.Current.Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.RawUrl), true);
            }
        }
        public M_AdminInfo GetAdminLogin()
        {
            M_AdminInfo info = new M_AdminInfo();
            // Only the user name is filled, taken from the forms-authentication identity set at
            // login.
            info.UserName = HttpContext.Current.User.Identity.Name;
            return info;
        }
    }

    public class B_MuProduct
    {
        public DataTable Select_All()
        {
            return SqlHelper.ExecuteTable("select p_ID,p_Name from MuProduct order by p_ID");
        }
        public M_MuProduct GetSelect(int ID)
        {
            M_MuProduct mu = new M_MuProduct();
            // The int ID is bound as @p0, not pasted into the SQL text.
            DataTable dt = SqlHelper.ExecuteTable("select p_Name from MuProduct where p_ID=@p0", ID);
            // No matching row leaves p_Name as its default empty string.
            if (dt.Rows.Count > 0)
            {
                mu.p_Name = dt.Rows[0]["p_Name"].ToString();
            }
            return mu;
        }
    }

    public class B_MuClass
    {
        public M_MuClass GetSelect(int ID)
        {
            M_MuClass mu = new M_MuClass();
            // Selecting every column still requires each name read below to exist in MuClass, or
            // the DataRow indexer throws.
            DataTable dt = SqlHelper.ExecuteTable("select * from MuClass where cl_ID=@p0", ID);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // A null column arrives as DBNull, which CLng turns into 0 and ToString into an
                // empty string.
                mu.cl_ID = DataConverter.CLng(dr["cl_ID"]);
                mu.cl_Name = dr["cl_Name"].ToString();
                mu.cl_Num = DataConverter.CLng(dr["cl_Num"]);
                mu.cl_PClass = DataConverter.CLng(dr["cl_PClass"]);
                mu.cl_GuiGe = dr["cl_GuiGe"].ToString();
                mu.cl_Paiban = DataConverter.CLng(dr["cl_Paiban"]);
                mu.cl_Class = dr["cl_Class"].ToString();
            }
            return mu;
        }
        public int GetInsert(M_MuClass mu)
        {
            // Values must stay in the order of @p0 to @p5; cl_ID is left out, so the database
            // supplies it.
            return SqlHelper.ExecuteSql("insert into MuClass (cl_Name,cl_Num,cl_PClass,cl_GuiGe,cl_Paiban,cl_Class) values (@p0,@p1,@p2,@p3,@p4,@p5)",
                mu.cl_Name, mu.cl_Num, mu.cl_PClass, mu.cl_GuiGe, mu.cl_Paiban, mu.cl_Class);
        }
        public int GetUpdate(M_MuClass mu)
        {
            // cl_ID goes last as @p6 to pick the row; an id that matches nothing updates 0 rows.
            return SqlHelper.ExecuteSql("update MuClass set cl_Name=@p0,cl_Num=@p1,cl_PClass=@p2,cl_GuiGe=@p3,cl_Paiban=@p4,cl_Class=@p5 where cl_ID=@p6",
                mu.cl_Name, mu.cl_Num, mu.cl_PClass, mu.cl_GuiGe, mu.cl_Paiban, mu.cl_Class, mu.cl_ID);
        }
    }

    public class B_MuTemp
    {
        public M_MuTemp GetSelect(int ID)
        {
            M_MuTemp mu = new M_MuTemp();
            DataTable dt = SqlHelper.ExecuteTable("select Mu_Guige from MuTemp where Mu_ID=@p0", ID);
            if (dt.Rows.Count > 0)
            {
                mu.Mu_Guige = dt.Rows[0]["Mu_Guige"].ToString();
            }
            return mu;
        }
    }

    public class B_MuPage
    {
        //所有页面，带模板的 Mu_PClass
        public DataTable Select_All()
        {
            // The left join keeps pages whose U_Tid matches no template; their Mu_PClass comes
            // back null.
            return SqlHelper.ExecuteTable("select MuPage.*,MuTemp.Mu_PClass from MuPage left join MuTemp on MuTemp.Mu_ID=MuPage.U_Tid");
        }
        public M_MuPage GetSelect(int ID)
        {
            M_MuPage mu = new M_MuPage();
            DataTable dt = SqlHelper.ExecuteTable("select * from MuPage where U_PageID=@p0", ID);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                mu.U_PageID = DataConverter.CLng(dr["U_PageID"]);
                mu.U_Tid = DataConverter.CLng(dr["U_Tid"]);
                mu.U_Class = DataConverter.CLng(dr["U_Class"]);
                mu.U_PageUrl = dr["U_PageUrl"].ToString();
                mu.U_Xml = dr["U_Xml"].ToString();
            }
            return mu;
        }
        public int GetUpdate(M_MuPage mu)
        {
            // U_PageID only picks the row here and is never changed by an update.
            return SqlHelper.ExecuteSql("update MuPage set U_Tid=@p0,U_Class=@p1,U_PageUrl=@p2,U_Xml=@p3 where U_PageID=@p4",
                mu.U_Tid, mu.U_Class, mu.U_PageUrl, mu.U_Xml, mu.U_PageID);
        }
        public int GetDelete(int ID)
        {
            // Returns the number of pages removed, 0 for an unknown id.
            return SqlHelper.ExecuteSql("delete from MuPage where U_PageID=@p0", ID);
        }
    }
}
