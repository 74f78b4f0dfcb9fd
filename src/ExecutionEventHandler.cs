namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Event Handler of executing test
	/// </summary>
	public delegate void ExecutionEventHandler(object sender, ExecutionEventArgs args);
}
