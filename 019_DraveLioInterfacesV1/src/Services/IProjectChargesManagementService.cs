/*
 * Edits the project tree. Adding a project or a charge takes no argument, while deleting or
 * editing a measurement and editing a project take the item to act on.
 */
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IProjectChargesManagementService
    {
        void AddANewChargeToAProject();

        void AddNewProject();

        void DeleteExistingMeasurment(IBrarerixCharge charge);

        void EditExistingMeasurment(IBrarerixCharge charge);

        void EditSelectedProject(IBrarerixProject projectItem);
    }
}
