// Stand-in for AjaxControlToolkit's TextBoxWatermarkExtender (the toolkit is not served here):
// the watermark text becomes the target text box's placeholder attribute.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class TextBoxWatermarkExtender : Control
    {
        public string TargetControlID { get; set; }

        public string WatermarkText { get; set; }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            WebControl target = NamingContainer.FindControl(TargetControlID) as WebControl;
            if (target != null)
                target.Attributes["placeholder"] = WatermarkText;
        }
    }
}
