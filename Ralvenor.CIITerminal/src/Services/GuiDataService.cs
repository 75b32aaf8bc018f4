/*
 * Hands out one CIITerminalModel per service instance, created on first use, so every caller of
 * that instance shares and resets the same model.
 */
using Ralvenor.CIITerminal.Model;
using Ralvenor.Libraries.Helpers;

namespace Ralvenor.CIITerminal.Services
{
	public class GuiDataService : IGuiDataService
	{
		private CIITerminalModel _ciiTerminalModel;
		private CIITerminalModel CIITerminalModel
		{
			get
			{
				if (_ciiTerminalModel == null)
				{
					_ciiTerminalModel = new CIITerminalModel();
				}
				return _ciiTerminalModel;
			}
			set
			{
				_ciiTerminalModel = value;
			}
		}


		public CIITerminalModel GetCIITerminalModel()
		{
			return CIITerminalModel;
		}

		public void ResetDataModels()
		{
			CIITerminalModel.ResetDataModels();
		}
	}
}
