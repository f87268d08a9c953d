/*
 * End-to-end check of the class add-and-edit page: it posts a new class and reads the stored row
 * back with sqlite3. It then opens the edit form to see the values prefilled, posts changes, and
 * checks both the row and the form again.
 */
using Xunit;

namespace EvreTix.Tests
{
    public class AddclassTests
    {
        [Fact]
        public void Add_class_then_edit_it()
        {
            var site = Site.LoggedIn();
            var added = site.Post("manage/Flex/Addclass.aspx", "classname", "测试分类", "classnum", "7", "cl_PClass", "1",
                "G1", "300", "G2", "200", "paiban", "2", "cl_Class", "a", "EBtnSubmit", "提交");
            Assert.Contains("添加成功", Site.Text(added));
            // The newest class, the one with the highest cl_ID, is taken as the one just added.
            string id = Site.Sql("select max(cl_ID) from MuClass");
            // sqlite3 joins columns with a bar, so six columns give seven pieces: the G1 and G2
            // values 300 and 200 end up together in cl_GuiGe as 300|200.
            Assert.Equal("测试分类|7|1|300|200|2|a", Site.Sql("select cl_Name,cl_Num,cl_PClass,cl_GuiGe,cl_Paiban,cl_Class from MuClass where cl_ID=" + id));

            string url = "manage/Flex/Addclass.aspx?menu=edit&id=" + id;
            string edit = site.Html(url);
            Assert.Contains("修改像册模板分类", edit);
            Assert.Contains("value=\"测试分类\" name=\"classname\"", edit);
            Assert.Contains("value=\"7\" name=\"classnum\"", edit);
            // The stored cl_PClass of 1 and paiban of 2 must come back as the selected dropdown
            // options.
            Assert.Contains("selected=\"selected\" value=\"1\">儿童像册", edit);
            Assert.Contains("value=\"300\" name=\"G1\"", edit);
            Assert.Contains("value=\"200\" name=\"G2\"", edit);
            Assert.Contains("selected=\"selected\" value=\"2\">跨页", edit);

            var changed = site.Post(url, "classname", "改后分类", "classnum", "8", "cl_PClass", "2",
                "G1", "310", "G2", "210", "paiban", "1", "cl_Class", "b", "EBtnSubmit", "提交");
            Assert.Contains("修改成功", Site.Text(changed));
            Assert.Equal("改后分类|8|2|310|210|1|b", Site.Sql("select cl_Name,cl_Num,cl_PClass,cl_GuiGe,cl_Paiban,cl_Class from MuClass where cl_ID=" + id));
            Assert.Contains("value=\"改后分类\" name=\"classname\"", site.Html(url));
        }
    }
}
