namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    /// <summary>
    /// The event handler of file operation
    /// </summary>
    public delegate void ApplicationTestFileOpEventHandler(object sender, ApplicationTestFileOpEventArgs args);
}
