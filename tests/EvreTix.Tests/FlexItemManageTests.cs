/*
 * Tests the page list: its order, its paging, deletion by link and by checkbox, and the image
 * view. Pages are inserted straight into MuPage with sqlite3 at ids above 100 and removed
 * afterwards, so pages 1 to 3 stay as other tests expect. Rows reads the checkbox values in page
 * order.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    public class FlexItemManageTests
    {
        const string List = "manage/Flex/FlexItemManage.aspx";

        static void AddPages(int from, int to, string url = "a.png|b.png")
        {
            for (int id = from; id <= to; id++)
                Site.Sql($"insert into MuPage (U_PageID,U_Tid,U_Class,U_Pagenum,U_PageUrl) values ({id},1,1,{id},'{url}')");
        }

        static string Rows(string html) => string.Join(",", Regex.Matches(html, "name=\"Item\" value=\"(\\d+)\"").Select(m => m.Groups[1].Value));

        [Fact]
        public void List_shows_pages_highest_number_first_with_class_and_product()
        {
            string html = Site.LoggedIn().Html(List);
            // Only the tail is checked, since any rows with higher numbers would sort before 3.
            Assert.EndsWith("3,2,1", Rows(html));
            Assert.Matches("<td>2</td><td>2</td>\\s*<td>简约风格</td><td>婚纱像册</td>", html);
            Assert.Contains("href=\"FlexAddModelxml.aspx?id=2\"", html);
        }

        [Fact]
        public void List_has_ten_pages_a_page_and_goes_to_the_chosen_one()
        {
            // Eleven new pages plus the three already present make fourteen: the first list page
            // shows 211 down to 202 and the second starts at 201.
            AddPages(201, 211);
            var site = Site.LoggedIn();
            Assert.Equal("211,210,209,208,207,206,205,204,203,202", Rows(site.Html(List)));
            // Choosing 2 in the page dropdown posts back, shows the second ten and sets the
            // Nowpage label to 2.
            string second = Site.Text(site.Post(List, "DropDownList1", "2"));
            Assert.StartsWith("201,", Rows(second));
            Assert.Contains("<span id=\"Nowpage\">2</span>", second);
            Site.Sql("delete from MuPage where U_PageID>200");
        }

        [Fact]
        public void Delete_by_link_removes_one_page()
        {
            AddPages(101, 101);
            string html = Site.LoggedIn().Html(List + "?menu=del&id=101");
            Assert.DoesNotContain("value=\"101\"", html);
            Assert.Equal("0", Site.Sql("select count(*) from MuPage where U_PageID=101"));
        }

        [Fact]
        public void Delete_checked_removes_them_all()
        {
            AddPages(102, 104);
            // Item is sent once per checked row, and the Button3 field makes the post act as
            // deleting the checked rows.
            var response = Site.LoggedIn().Post(List, "Item", "102", "Item", "103", "Button3", "删除选中");
            Assert.Equal("104", Rows(Site.Text(response)).Split(',')[0]);
            // group_concat over ids above 100 leaves only 104, so both checked pages are gone and
            // nothing else above 100 was touched.
            Assert.Equal("104", Site.Sql("select group_concat(U_PageID) from MuPage where U_PageID>100"));
            Site.Sql("delete from MuPage where U_PageID=104");
        }

        [Fact]
        public void Showmy_shows_the_image_of_the_page_asked_for()
        {
            // Of the two paths in U_PageUrl the page shows the second, prefixed with ../../ to
            // climb out of manage/Flex.
            AddPages(105, 105, "UploadFiles/thumb105.png|UploadFiles/Flex/p105.png");
            Assert.Contains("src=\"../../UploadFiles/Flex/p105.png\"", Site.LoggedIn().Html("manage/Flex/showmy.aspx?id=105"));
            Site.Sql("delete from MuPage where U_PageID=105");
        }
    }
}
