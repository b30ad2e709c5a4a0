/*
 * Builds the WPF views that show a project's metadata: billing address, client address,
 * measurement site and a list of other metadata images. Each factory method creates a new control
 * and stretches it to fill whatever container hosts it. The first three hand the project to the
 * control as its DataContext, so the control's bindings resolve against that project. The image
 * list instead takes the project through its constructor and gets no DataContext here.
 */
using DraveLio.Core.UserControls.Library.ProjectControls;
using DraveLio.Model;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.ChargeViews
{
    public class ProjectMetaDataUtils
    {

        public static RechnungAddress CreateBillingAddressView(ABrarerixProject project)
        {
            RechnungAddress rechnungAdrs = new RechnungAddress();
            SetHorizontalAndVerticalAligment(rechnungAdrs);
            SetChildControlDataContext(rechnungAdrs, project);
            return rechnungAdrs;
        }
        public static UserControl CreateClientAddressView(ABrarerixProject project)
        {
            UserControl viListview = new UIKundenAdress();
            SetHorizontalAndVerticalAligment(viListview);
            SetChildControlDataContext(viListview, project);
            return viListview;
        }
     
        public static UIElement CreateProjectViewMeasurementSide(ABrarerixProject project)
        {
            var measurement = new MeasurementSite();
            SetHorizontalAndVerticalAligment(measurement);
            SetChildControlDataContext(measurement, project);
            return measurement;
        }


        public static UIElement CreateViewOtherMetaData(ABrarerixProject project)
        {
            // The project goes in through the constructor, so this control's bindings depend on
            // what that constructor sets up.
            var viListview = new ProjectMetaDataImagesListUI(project);
            SetHorizontalAndVerticalAligment(viListview);

            return viListview;
        }

        private static void SetChildControlDataContext(UserControl userControl, ABrarerixProject project)
        {
            // Every caller passes a control it has just created with new, so this check never
            // skips the assignment in these calls.
            if (userControl != null)
                userControl.DataContext = project;
        }


        private static void SetHorizontalAndVerticalAligment(UserControl listviewItem)
        {
            // Setting both the element alignment and the content alignment to Stretch makes the
            // control fill its parent's slot and its content fill the control.
            listviewItem.VerticalAlignment = VerticalAlignment.Stretch;
            listviewItem.VerticalContentAlignment = VerticalAlignment.Stretch;
            listviewItem.HorizontalAlignment = HorizontalAlignment.Stretch;
            listviewItem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
        }


    }
}
