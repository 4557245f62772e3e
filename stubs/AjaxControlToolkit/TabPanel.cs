// Stand-in for AjaxControlToolkit's TabPanel (the toolkit is not served here): a header and a
// single-instance content template, so the controls inside get their page fields.
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TabPanel : WebControl
    {
        public TabPanel() : base(HtmlTextWriterTag.Div) { }

        public string HeaderText { get; set; }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(TabPanel))]
        [TemplateInstance(TemplateInstance.Single)]
        public ITemplate ContentTemplate { get; set; }

        protected override void OnInit(System.EventArgs e)
        {
            if (ContentTemplate != null)
                ContentTemplate.InstantiateIn(this);
            base.OnInit(e);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<h3>" + HttpUtility.HtmlEncode(HeaderText) + "</h3>");
            base.RenderContents(writer);
        }
    }
}
