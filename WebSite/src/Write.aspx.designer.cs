namespace WebSite
{
    public partial class Write
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox subject;
        protected global::System.Web.UI.WebControls.TextBox writer;
        protected global::System.Web.UI.WebControls.TextBox email;
        protected global::System.Web.UI.WebControls.TextBox password;
        protected global::System.Web.UI.WebControls.TextBox content;
        protected global::System.Web.UI.WebControls.Button writeAgree;
        protected global::System.Web.UI.WebControls.Button cancel;
    }
}
