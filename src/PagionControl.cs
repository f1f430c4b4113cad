/*
 * Renders an ASP.NET pager as HTML: Render calls GetString, which passes the control's properties
 * to ShowPage, stores the result in the html field and then writes that field out. ShowPage treats
 * the CountPage value as the total item count and PageShowRow as items per page, and from these
 * derives the page count. It then builds first and previous links, a numbered window of at most
 * ten pages, next and last links, a page summary and a jump dropdown. Every link is formed as
 * JoinChar(PageName) + PageUrl + page number, so PageUrl supplies the text right before the
 * number.
 */
using System;
using System.Web;
using System.Web.UI;


namespace myControl
{
    public class PagionControl : System.Web.UI.Control
    {

        /// <summary>
        /// All numeric settings start at zero and the strings empty, so a control with no CountPage
        /// set renders the dhtml placeholder.
        /// </summary>
        public PagionControl()
        {
            _showTotal = true;
            _pageUrl = "";
            _pageName = "";
            _currentPage = 0;
            _countPage = 0;
            _pageShowRow = 0;
        }





        /// <summary>
        /// 当前页码
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int CountPage
        {
            // ShowPage receives this as the total item count, not a page count; it is divided by
            // PageShowRow to get the number of pages.
            get { return _countPage; }
            set { _countPage = value; }
        }

        /// <summary>
        /// 页面名称 例如：index
        /// </summary>
        public string PageName
        {
            get { return _pageName; }
            set { _pageName = value; }
        }


        /// <summary>
        /// 路径 请注意 不要带路径过去
        /// </summary>
        public string PageUrl
        {
            // Appended after the joined PageName and directly before the page number, in every
            // link and in the dropdown script.
            get { return _pageUrl; }
            set { _pageUrl = value; }
        }


        /// <summary>
        /// 是否显示总条数
        /// </summary>
        public bool ShowTotal
        {
            get { return _showTotal; }
            set { _showTotal = value; }
        }

        /// <summary>
        /// 每页要显示的数据条数
        /// </summary>
        public int PageShowRow
        {
            // Used as the divisor for the page count and shown as the per-page figure in the
            // summary.
            get { return _pageShowRow; }
            set { _pageShowRow = value; }
        }


        /// <summary>
        /// 输出到页面上
        /// </summary>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
           
                
                // GetString must run first, because it fills the shared html field that the next
                // line writes.
                GetString(CurrentPage, _pageShowRow, _pageName, _pageUrl);
                writer.Write(html);

        }


        /// <summary>
        /// 获取该html
        /// </summary>
        /// <param name="CurrentPage">当前页</param>
        /// <param name="ShowRow">每页显示条数</param>
        protected void GetString(int CurrentPage, int ShowRow, string PageName, string PageUrl)
        {
                    // The unit and the summary, dropdown and number-list flags are fixed here;
                    // only ShowTotal comes from a property.
                    html = ShowPage(PageName, _countPage, ShowRow, CurrentPage, "条", _showTotal, true, true, true, PageUrl);
           
        }


        private string ShowPage(string mStrFileName, int mTotalput, int mMaxPerPage, int mCurrentPage, string strUnit, bool ShowTotal, bool ShowPageTotal, bool ShowAllPages, bool ShowNumList, string Pageurl)
        {
            int totalpage;
            string ShowPageStr;
            string strTemp;
            int i;

            // With no items, the static dhtml links are returned instead of a real pager.
            if (mTotalput == 0)
                return dhtml;

            // Rounds up: 25 items at 10 per page gives 25 % 10 = 5, so 25 / 10 + 1 = 3 pages.
            if (mTotalput % mMaxPerPage == 0)
                totalpage = mTotalput / mMaxPerPage;
            else
                totalpage = mTotalput / mMaxPerPage + 1;

            // A single page renders nothing at all.
            if (totalpage == 1)
                return "";


            ShowPageStr = "";

            if (ShowTotal)
                ShowPageStr += "共 <b>" + mTotalput + "</b> " + strUnit + "&nbsp;&nbsp;";

            // strTemp is null for an empty PageName, and string concatenation treats null as
            // empty, so the links then start with PageUrl.
            strTemp = JoinChar(mStrFileName);

            // On pages 0 and 1, first and previous are plain text rather than links.
            if (mCurrentPage < 2)
            {

                ShowPageStr += "首页&nbsp;上一页&nbsp;";

            }

            else
            {

                ShowPageStr = ShowPageStr + "<a href='" + strTemp + Pageurl + "1'>首页</a>&nbsp;";

                ShowPageStr = ShowPageStr + "<a href='" + strTemp + Pageurl + (mCurrentPage - 1) + "'>上一页</a>&nbsp;";

            }


            if (ShowNumList)
            {

                // Up to ten pages are all listed; beyond that, a window of ten numbers follows the
                // current page.
                if (totalpage <= 10)
                {
                    for (i = 1; i <= totalpage; i++)
                    {
                        if (mCurrentPage == i)
                        {
                            ShowPageStr = ShowPageStr + "<font color=red><b>" + i + "</b></font> ";
                        }
                        else
                        {
                            ShowPageStr = ShowPageStr + "<a href=" + strTemp + Pageurl + i + ">" + i + "</a> ";
                        }
                    }
                }
                else
                {

                    // Near the start the window is pages 1 to 10, as for page 3 of 20.
                    if (mCurrentPage < 5)
                    {
                        for (i = 1; i <= 10; i++)
                        {
                            if (mCurrentPage == i)
                            {
                                ShowPageStr = ShowPageStr + "<font color=red><b>" + i + "</b></font> ";
                            }
                            else
                            {
                                ShowPageStr = ShowPageStr + "<a href=" + strTemp + Pageurl + i + ">" + i + "</a> ";
                            }
                        }
                    }
                    else
                    {
                        // Near the end the window is the last ten pages: page 18 of 20 gives 20 -
                        // 18 = 2 < 5, so pages 11 to 20.
                        if ((totalpage - mCurrentPage) < 5)
                        {
                            for (i = totalpage - 10 + 1; i <= totalpage; i++)
                            {
                                if (mCurrentPage == i)
                                {
                                    ShowPageStr = ShowPageStr + "<font color=red><b>" + i + "</b></font> ";


                                }


                                else
                                {
                                    ShowPageStr = ShowPageStr + "<a href=" + strTemp + Pageurl + i + ">" + i + "</a> ";
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the window runs four pages before to five after: page 12
                            // of 20 shows pages 8 to 17.
                            for (i = mCurrentPage - 4; i <= mCurrentPage + 5; i++)
                            {
                                if (mCurrentPage == i)
                                {
                                    ShowPageStr = ShowPageStr + "<font color=red><b>" + i + "</b></font> ";
                                }
                                else
                                {
                                    ShowPageStr = ShowPageStr + "<a href=" + strTemp + Pageurl + i + ">" + i + "</a> ";
                                }
                            }
                        }

                    }
                }
            }


            // On or past the last page, next and last are plain text.
            if ((totalpage - mCurrentPage) < 1)
            {

                ShowPageStr = ShowPageStr + "下一页&nbsp;尾页";

            }

            else
            {

                ShowPageStr = ShowPageStr + "<a href='" + strTemp + Pageurl + (mCurrentPage + 1) + "'>下一页</a>&nbsp;";

                ShowPageStr = ShowPageStr + "<a href='" + strTemp + Pageurl + totalpage + "'>尾页</a>";

            }

            if (ShowPageTotal)
            {
                ShowPageStr += "&nbsp;页次：<strong><font color=red>" + mCurrentPage + "</font>/" + totalpage + "</strong>页 ";

                ShowPageStr += "&nbsp;<b>" + mMaxPerPage + "</b>" + strUnit + "/页";
            }

            if (ShowAllPages)
            {

                // The select navigates by appending the chosen option value, a page number, to the
                // same prefix the links use.
                ShowPageStr = ShowPageStr + "&nbsp;转到：<select name='page' size='1'  align='absmiddle' onchange=javascript:window.location='"
                    + strTemp + Pageurl + "'+this.options[this.selectedIndex].value;>";

                for (i = 1; i <= totalpage; i++)
                {
                    ShowPageStr = ShowPageStr + "<option value='" + i + "'";

                    // Marks the current page so the dropdown opens on it.
                    if (mCurrentPage == i)
                    {
                        ShowPageStr += " selected ";
                    }

                    ShowPageStr = ShowPageStr + ">第" + i + "页</option>";
                }
                ShowPageStr += "</select>";
            }




            return ShowPageStr;
        }

        private string JoinChar(string strUrl)
        {
            // An empty or null name yields null rather than a prefix.
            if (strUrl == "" || strUrl == null)
                return null;
            // Trace: "list.aspx" has no '?', so IndexOf returns -1, which is not above 1, giving
            // "list.aspx?"; "list.aspx?id=3" has '?' at 9 and gets "&" appended, ready for the
            // next parameter.
            if (strUrl.IndexOf('?') < strUrl.Length)
            {
                if (strUrl.IndexOf('?') > 1)
                {
                    if (strUrl.IndexOf('&') < strUrl.Length)
                        return strUrl + "&";
                    else
                        return strUrl;
                }
                else
                    return strUrl + "?";
            }
            return strUrl;
        }

        /// <summary>
        /// Static pager with "#" links and a jump box and GO link tied to no page, returned when
        /// the item count is zero.
        /// </summary>
        private string dhtml = "<span><a href=\"#\">首页</a></span>" +
         "&nbsp;&nbsp;" +
         "<span><a href=\"#\">上一页</a></span>" +
         "&nbsp;&nbsp;" +
         "<span><a href=\"#\">下一页</a></span>" +
         "&nbsp;&nbsp;" +
         "<span><a href=\"#\">尾页</a></span>" +
         "&nbsp;&nbsp;" +
         "跳到<input type=\"text\" size=\"2\" />" +
         "&nbsp;<a href=\"\">GO</a> ";


        /// <summary>
        /// Shared between GetString, which sets it, and Render, which writes it.
        /// </summary>
        private string html = "";

        private int _currentPage;
        private int _countPage;
        private string _pageName;
        private string _pageUrl;
        private bool _showTotal;
        private int _pageShowRow;
    }
}
