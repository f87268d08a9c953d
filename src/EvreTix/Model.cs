/*
 * Plain data holders that the business classes fill from single table rows. String properties
 * start as empty strings and ints as 0, so a lookup that finds no row yields an object whose text
 * fields read as empty rather than null.
 */
namespace EvreTix.Model
{
    public class M_AdminInfo
    {
        public string UserName { get; set; } = "";
    }

    public class M_MuProduct
    {
        public string p_Name { get; set; } = "";
    }

    public class M_MuClass
    {
        public int cl_ID { get; set; }
        public string cl_Name { get; set; } = "";
        public int cl_Num { get; set; }
        public int cl_PClass { get; set; }
        public string cl_GuiGe { get; set; } = "";
        public int cl_Paiban { get; set; }
        public string cl_Class { get; set; } = "";
    }

    public class M_MuTemp
    {
        public string Mu_Guige { get; set; } = "";
    }

    public class M_MuPage
    {
        public int U_PageID { get; set; }
        public int U_Tid { get; set; }
        public int U_Class { get; set; }
        public string U_PageUrl { get; set; } = "";
        public string U_Xml { get; set; } = "";
    }
}
