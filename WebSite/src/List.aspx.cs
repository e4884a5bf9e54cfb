/*
 * On the first request, builds a page-1, size-10 request for board "Test" with an empty Subject
 * search, queries BoardFramework through the "ConnectionString" connection string and binds the
 * returned BoardList table to DataList1.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DallaLia;

namespace WebSite
{
    public partial class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Skipped on postback, so the query and bind run only on the first request.
            if (!IsPostBack)
            {
                BoardFramework bInstance = new BoardFramework(ConfigurationManager.ConnectionStrings["ConnectionString"].ToString());

                BoardVariable.BoardList listInput = new BoardVariable.BoardList();
                listInput.boardID = "Test";
                listInput.searchOption = "Subject";
                listInput.searchKey = "";
                listInput.currentPage = 1;
                listInput.pageSize = 10;
                DataList1.DataSource = bInstance.getBoardList(listInput).Tables["BoardList"];
                DataList1.DataBind();
            }
            

        }
    }
}
