/*
 * Checks the page layout editor. Boxes posted as img markup in a hidden field are stored in
 * MuPage.U_Xml, and reopening the page writes them back into a script. The second test opens a
 * page id that has no row and expects an empty editor.
 */
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    public class FlexAddModelxmlTests
    {
        /// <summary>
        /// Builds one positioned box in the markup the editor posts; its border colour decides the
        /// item type.
        /// </summary>
        static string Box(int top, int left, int width, int height, string color) =>
            $"<img style=\"position: absolute; top: {top}px; left: {left}px; width: {width}px; height: {height}px; border-bottom-color: {color}; border-style: solid;\">";

        [Fact]
        public void Saved_boxes_become_items_and_come_back_when_reopened()
        {
            var site = Site.LoggedIn();
            // The trailing Windows path adds backslashes, which the script string has to escape.
            string boxes = Box(10, 20, 30, 40, "blue") + Box(50, 60, 70, 80, "red") + Box(90, 100, 110, 120, "yellow") + "c:\\photos\\new";
            var saved = site.Post("manage/Flex/FlexAddModelxml.aspx?id=1", "HiddenField1", boxes, "Button3", "保存");
            Assert.Contains("操作成功", Site.Text(saved));
            // Traced: blue becomes an img item, red a text item and yellow a model item; top goes
            // to x and left to y, and the raw posted markup follows the {xml_content} marker.
            Assert.Equal("<item type=\"img\"><x>10</x><y>20</y><width>30</width><height>40</height></item>" +
                "<item type=\"text\"><x>50</x><y>60</y><width>70</width><height>80</height></item>" +
                "<item type=\"model\"><x>90</x><y>100</y><width>110</width><height>120</height></item>{xml_content}" + boxes,
                Site.Sql("select U_Xml from MuPage where U_PageID=1"));

            string html = site.Html("manage/Flex/FlexAddModelxml.aspx?id=1");
            // The captured text is the body of a script string literal; wrapping it in quotes and
            // parsing it as JSON undoes its escaping, and the result must equal the markup with
            // double quotes turned into single ones.
            string script = Regex.Match(html, "innerHTML\\+=\"(.*?)\";}</script>").Groups[1].Value;
            Assert.Equal(boxes.Replace("\"", "'"), JsonSerializer.Deserialize<string>("\"" + script + "\""));
            // Page 1 shows blank.png at 400 by 580, and the script gives obc the same size.
            Assert.Contains("src=\"../../UploadFiles/Flex/blank.png\" style=\"height:580px;width:400px;\"", html);
            Assert.Contains("obc.style.width=\"400\";obc.style.height=\"580\";", html);
        }

        [Fact]
        public void Editor_of_a_missing_page_opens_empty()
        {
            // No page 999 exists, so the editor renders its frame but no boxes, background image
            // or sizing script.
            string html = Site.LoggedIn().Html("manage/Flex/FlexAddModelxml.aspx?id=999");
            Assert.Contains("id=\"mapIframe\"", html);
            Assert.DoesNotContain("innerHTML+=", html);
            Assert.DoesNotContain("UploadFiles", html);
            Assert.DoesNotContain("obc.style", html);
        }
    }
}
