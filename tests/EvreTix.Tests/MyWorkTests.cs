/*
 * Tests the works page, which lists image files from a folder under UploadFiles rather than
 * database rows. PutWorks empties that folder and fills it with copies of blank.png under the
 * given names, so each test starts from a known set of files.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    public class MyWorkTests
    {
        const string Page = "manage/Flex/MyWork.aspx";
        /// <summary>
        /// Site.Root is the web project folder on disk, so the tests see the same files the site
        /// serves.
        /// </summary>
        static readonly string Folder = Site.Root + "UploadFiles/ADImageCenter/adminWork/";

        static void PutWorks(params string[] names)
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            foreach (string name in names)
                File.Copy(Site.Root + "UploadFiles/Flex/blank.png", Folder + name);
        }

        /// <summary>
        /// Names are sorted before comparing, so the page's own display order does not matter.
        /// </summary>
        static string[] Listed(string html) => Regex.Matches(html, "name=\"chkImg\" value=\"([^\"]+)\"").Select(m => m.Groups[1].Value).OrderBy(n => n).ToArray();

        [Fact]
        public void Works_are_listed_counted_and_split_into_pages()
        {
            PutWorks("w1.png", "w2.png", "w3.png", "w4.png", "w5.png");
            var site = Site.LoggedIn();
            string html = site.Html(Page);
            Assert.Equal(new[] { "w1.png", "w2.png", "w3.png", "w4.png", "w5.png" }, Listed(html));
            Assert.Contains("<span id=\"Allnum\">5</span>", html);
            Assert.Contains("src=\"/UploadFiles/ADImageCenter/adminWork/w3.png\"", html);

            // Setting __EVENTTARGET to txtPage makes the post act as a change of that box.
            string paged = Site.Text(site.Post(Page, "txtPage", "2", "__EVENTTARGET", "txtPage"));
            // The counts match two works per page: five works give three pages, and the
            // Currentpage=3 request below holds only the fifth.
            Assert.Equal(2, Listed(paged).Length);
            Assert.Contains("<span id=\"PageSize\">3</span>", paged);
            Assert.Single(Listed(site.Html(Page + "?txtPage=2&Currentpage=3")));
        }

        [Fact]
        public void Deleting_checked_works_removes_their_files()
        {
            PutWorks("a.png", "b.png", "c.png");
            var response = Site.LoggedIn().Post(Page, "chkImg", "a.png", "chkImg", "c.png", "btnDel", "删除选中");
            Assert.Equal(new[] { "b.png" }, Listed(Site.Text(response)));
            // Both the listing and the folder must lose the checked files.
            Assert.Equal(new[] { "b.png" }, Directory.GetFiles(Folder).Select(Path.GetFileName));
        }
    }
}
