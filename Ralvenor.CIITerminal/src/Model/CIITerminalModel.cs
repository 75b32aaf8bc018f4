/*
 * Groups the shared GUI-state model and the shared data model, creating each on first read, and
 * resets both in one call.
 */
namespace Ralvenor.CIITerminal.Model
{
	public class CIITerminalModel
	{
		private CommonGuiModel _commonGui;
		public CommonGuiModel CommonGui
		{
			get
			{
				if (_commonGui == null)
				{
					_commonGui = new CommonGuiModel();
				}
				return _commonGui;
			}
			set
			{
				_commonGui = value;
			}
		}

		private CommonDataModel _commonData;
		public CommonDataModel CommonData
		{
			get
			{
				if (_commonData == null)
				{
					_commonData = new CommonDataModel();
				}
				return _commonData;
			}
			set
			{
				_commonData = value;
			}
		}

		/// <summary>
		/// Data is reset before GUI state; each getter rebuilds a null model, so neither call hits
		/// null.
		/// </summary>
		public void ResetDataModels()
		{
			CommonData.Reset();
			CommonGui.Reset();
		}
	}
}
