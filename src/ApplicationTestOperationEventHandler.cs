namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Event handler of application test operation
	/// </summary>
	public delegate void ApplicationTestOperationEventHandler(object sender, ApplicationTestOperationEventArgs e);
}
