/*
 * Uses the same lazily created model as GuiDataService. The constructor, however, switches on the
 * connection flag, both home views and data receiving, so bound views show a connected state.
 */
using Ralvenor.CIITerminal.Model;

namespace Ralvenor.CIITerminal.Services
{
	public class GuiDataServiceDesignMode : IGuiDataService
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

		public GuiDataServiceDesignMode()
		{
			CIITerminalModel.CommonGui.IsConnected = true;
			CIITerminalModel.CommonGui.IsHomeConnectionViewEnabled = true;
			CIITerminalModel.CommonGui.IsHomeDataloggerViewEnabled = true;
			CIITerminalModel.CommonData.IsReceivingData = true;
		}

		public CIITerminalModel GetCIITerminalModel()
		{
			return CIITerminalModel;
		}

		/// <summary>
		/// Reset puts the GUI flags back to their normal start values, undoing the preset.
		/// IsReceivingData is not touched by Reset and stays true.
		/// </summary>
		public void ResetDataModels()
		{
			CIITerminalModel.ResetDataModels();
		}
	}
}
