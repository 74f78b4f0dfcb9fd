namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [ItemSelectorEventHandler]
	/// <summary>
	/// ItemSelector に発生するイベント引数に関するデリゲートです.
	/// </summary>
	public delegate void ItemSelectorEventHandler(object sender, ItemSelectorEventArgs e);
	#endregion
}
