namespace TransClient.TransWebservice {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void UploadSystemInfoCompletedEventHandler(object sender, UploadSystemInfoCompletedEventArgs e);
}
