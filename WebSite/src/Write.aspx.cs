/*
 * Collects a new post from the form's text boxes, stores it through BoardFramework under board
 * "Test", and goes to List.aspx on success; cancel goes to Default.aspx without saving.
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
    public partial class Write : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void writeAgree_Click(object sender, EventArgs e)
        {
            BoardFramework bInstance = new BoardFramework(ConfigurationManager.ConnectionStrings["ConnectionString"].ToString());

            BoardVariable.BoardInput currentInput = new BoardVariable.BoardInput();
            currentInput.boardID = "Test";
            currentInput.password = password.Text;
            currentInput.content = content.Text;
            currentInput.subject = subject.Text;
            currentInput.writer = writer.Text;
            currentInput.email = email.Text;
            // No file is attached, so both file fields are sent as empty strings.
            currentInput.fileName = "";
            currentInput.fileSize = "";

            // If insertBoard does not return true, no redirect happens and the posted-back form is
            // shown again.
            if (bInstance.insertBoard(currentInput).Equals(true))
            {
                Response.Redirect("~/List.aspx");
            }
                

            
        }

        protected void cancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Default.aspx");
        }


    }
}
