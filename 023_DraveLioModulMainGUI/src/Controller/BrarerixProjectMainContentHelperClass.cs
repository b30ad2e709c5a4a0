/*
 * Holds only a private static accessor that resolves the CH17 service from the IoC container on
 * each access.
 */
using DraveLio.Model.Devices;


namespace DraveLio.Modul.MainGUI.Controller
{
    public class BrarerixProjectMainContentHelperClass
    {

        private static DraveLio.Interfaces.V1.Services.IHydrometteCH17Service Service => DraveLio.Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<DraveLio.Interfaces.V1.Services.IHydrometteCH17Service>();


    }
}
