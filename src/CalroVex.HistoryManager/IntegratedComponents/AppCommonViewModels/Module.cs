/*
 * Registers the history view model and the column selector view model against their interfaces
 * when the module initializes.
 */
using CalroVex.PrismUtility;
using CalroVex.AppCommonViewModels.ViewModel;

namespace CalroVex.AppCommonViewModels
{
	internal class Module : PrismUtility.Module
	{
		public override void Initialize()
		{
			Register<IHistoryViewModel, HistoryViewModel>(true);
			Register<IHistoryColumnSelectViewModel, HistoryColumnSelectViewModel>(true);
		}
    }
}
