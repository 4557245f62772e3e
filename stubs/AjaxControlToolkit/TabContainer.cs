// Stand-in for AjaxControlToolkit's TabContainer (the toolkit is not served here): it holds
// TabPanels and renders each one's header and content in turn, with no client-side switching.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    [ParseChildren(false)]
    public class TabContainer : WebControl
    {
        public TabContainer() : base(HtmlTextWriterTag.Div) { }

        protected override void AddParsedSubObject(object obj)
        {
            if (obj is TabPanel)
                base.AddParsedSubObject(obj);
        }
    }
}
