/*
 * Extends GuiDataService by filling the model returned from GetCommonModel with fixed sample
 * values. These cover company, first and last name, application name and start title.
 */
using MeldeVel.Model;

namespace MeldeVel.Services.DesignMode
{
    public class GuiDataServiceDesignMode : GuiDataService
    {
        public GuiDataServiceDesignMode()
        {
            ApplicationModel appModel = GetCommonModel();

            // Adress Data
            appModel.AddressData.Company = ".Ralvenor-Software";
            appModel.AddressData.Firstname = "Max";
            appModel.AddressData.Lastname = "Mustermann";

            appModel.SharedData.Args.ApplicationName = "MyTollName";

            appModel.StartModel.StartInfoTitle = "Test Titel";

        }
    }
}
