namespace TransClient.TransWebservice
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetTacRegisterCompletedEventHandler(object sender, GetTacRegisterCompletedEventArgs e);
}
