/*
 * Renders PagionControl to an HTML string with chosen property values and checks the markup it
 * emits: the total line, the first, previous, next and last links, the window of numbered pages,
 * and the page-jump select. Render sets all six properties and writes the control into a
 * StringWriter. Numbers pulls the numbered window out of that HTML so a test can compare it as one
 * array.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using myControl;
using Xunit;

namespace myControl.Tests
{
    public class PagionControlTests
    {
        private static string Render(int countPage, int pageShowRow, int currentPage, string pageName, string pageUrl, bool showTotal = true)
        {
            PagionControl pager = new PagionControl();
            pager.CountPage = countPage;
            pager.PageShowRow = pageShowRow;
            pager.CurrentPage = currentPage;
            pager.PageName = pageName;
            pager.PageUrl = pageUrl;
            pager.ShowTotal = showTotal;
            StringWriter text = new StringWriter();
            // The control is never added to a page, so the output comes only from the properties
            // set above.
            pager.RenderControl(new HtmlTextWriter(text));
            return text.ToString();
        }

        /// <summary>
        /// 页码列表中的数字，当前页记为负数
        /// </summary>
        private static int[] Numbers(string html)
        {
            // Numbered links have an unquoted href, so [^'>] skips the quoted navigation links.
            // The current page is the red bold number. Each match needs its trailing space.
            // Example: on page 3 of 10, group 2 matches 3 and yields -3.
            return Regex.Matches(html, "<a href=[^'>]+>(\\d+)</a> |<font color=red><b>(\\d+)</b></font> ")
                .Cast<Match>()
                .Select(m => m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : -int.Parse(m.Groups[2].Value))
                .ToArray();
        }

        [Fact]
        public void RendersPagerForThirdPageOfNinetyFiveRecords()
        {
            // 95 records at 10 per page give 10 pages, so every page number fits in the window and
            // page 3 has links on both sides.
            string html = Render(95, 10, 3, "list.aspx", "page=");

            Assert.Contains("共 <b>95</b> 条", html);
            Assert.Contains("<a href='list.aspx?page=1'>首页</a>", html);
            Assert.Contains("<a href='list.aspx?page=2'>上一页</a>", html);
            Assert.Equal(new[] { 1, 2, -3, 4, 5, 6, 7, 8, 9, 10 }, Numbers(html));
            Assert.Contains("<a href=list.aspx?page=4>4</a>", html);
            Assert.Contains("<a href='list.aspx?page=4'>下一页</a>", html);
            Assert.Contains("<a href='list.aspx?page=10'>尾页</a>", html);
            Assert.Contains("3</font>/10", html);
            Assert.Contains("window.location='list.aspx?page='+this.options", html);
            Assert.Contains("<option value='3' selected >第3页</option>", html);
            Assert.Contains("<option value='10'>第10页</option></select>", html);
        }

        [Fact]
        public void NoRecordsShowsPlaceholderAndOnePageShowsNothing()
        {
            // Zero records renders a placeholder first-page link to '#' rather than an empty
            // string.
            Assert.Contains("<span><a href=\"#\">首页</a></span>", Render(0, 10, 1, "list.aspx", "page="));
            // Exactly 10 records at 10 per page is a single page, and the control then renders
            // nothing.
            Assert.Equal("", Render(10, 10, 1, "list.aspx", "page="));
        }

        [Fact]
        public void FirstAndLastPageLeaveTheirEndLinksAsText()
        {
            string first = Render(95, 10, 1, "list.aspx", "page=");
            Assert.Contains("首页&nbsp;上一页&nbsp;", first);
            Assert.DoesNotContain(">首页</a>", first);
            Assert.Contains("<a href='list.aspx?page=2'>下一页</a>", first);

            string last = Render(95, 10, 10, "list.aspx", "page=");
            Assert.Contains("<a href='list.aspx?page=9'>上一页</a>", last);
            // Everything before the page-number section must end with next and last as plain text,
            // since the last page has no page after it to link to.
            Assert.EndsWith("下一页&nbsp;尾页", last.Substring(0, last.IndexOf("&nbsp;页次")));
            Assert.DoesNotContain(">尾页</a>", last);
        }

        [Fact]
        public void MoreThanTenPagesShowTenNumbersAroundTheCurrentPage()
        {
            // 200 records give 20 pages; near the start the window stays at 1 to 10.
            Assert.Equal(new[] { 1, 2, 3, -4, 5, 6, 7, 8, 9, 10 }, Numbers(Render(200, 10, 4, "list.aspx", "page=")));
            // Near the end the window is pinned to the last ten pages, 11 to 20, instead of
            // centring on 16.
            Assert.Equal(new[] { 11, 12, 13, 14, 15, -16, 17, 18, 19, 20 }, Numbers(Render(200, 10, 16, "list.aspx", "page=")));

            string middle = Render(200, 10, 7, "list.aspx", "page=");
            // In the middle, page 7 gets four numbers before it and five after it, giving 3 to 12.
            Assert.Equal(new[] { 3, 4, 5, 6, -7, 8, 9, 10, 11, 12 }, Numbers(middle));
            Assert.Contains("<font color=red><b>7</b></font> <a href=list.aspx?page=8>8</a>", middle);
        }

        [Fact]
        public void LinksJoinPageNameAndPageUrl()
        {
            string withQuery = Render(95, 10, 3, "list.aspx?type=2", "page=");
            // A PageName that already holds a query is joined to PageUrl with '&', giving
            // list.aspx?type=2&page=4.
            Assert.Contains("<a href='list.aspx?type=2&page=4'>下一页</a>", withQuery);
            Assert.Contains("<a href=list.aspx?type=2&page=5>5</a>", withQuery);

            // With an empty PageName, PageUrl is used as it is, so it must carry its own '?'.
            string noName = Render(95, 10, 3, "", "?page=");
            Assert.Contains("<a href='?page=1'>首页</a>", noName);
            Assert.Contains("<a href=?page=5>5</a>", noName);
        }

        [Fact]
        public void ShowTotalFalseLeavesOutTheTotal()
        {
            string html = Render(95, 10, 3, "list.aspx", "page=", false);
            Assert.DoesNotContain("共", html);
            // Without the total, the output begins directly with the first-page link.
            Assert.StartsWith("<a href='list.aspx?page=1'>首页</a>", html);
        }
    }
}
