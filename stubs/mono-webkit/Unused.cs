// Members of Mono.WebBrowser's interfaces that Mono's WebBrowser does not call on the stand-in's paths.
using System;
using System.IO;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public partial class WebBrowser
    {
        /// <summary>
        /// Every member in this file throws NotImplementedException, where a working browser engine
        /// renders HTML, runs scripts, keeps a history for Back and Forward and reports frames and
        /// scrolling; a caller that reaches any of them gets the exception instead.
        /// </summary>
        void IWebBrowser.Render(byte[] data) => throw new NotImplementedException();
        void IWebBrowser.Render(string html) => throw new NotImplementedException();
        void IWebBrowser.Render(string html, string uri, string contentType) => throw new NotImplementedException();
        void IWebBrowser.ExecuteScript(string script) => throw new NotImplementedException();
        bool INavigation.CanGoBack { get => throw new NotImplementedException(); }
        bool INavigation.CanGoForward { get => throw new NotImplementedException(); }
        int INavigation.HistoryCount { get => throw new NotImplementedException(); }
        bool INavigation.Back() => throw new NotImplementedException();
        bool INavigation.Forward() => throw new NotImplementedException();
        void INavigation.Home() => throw new NotImplementedException();
        void INavigation.Reload(ReloadOption option) => throw new NotImplementedException();
        void INavigation.Stop() => throw new NotImplementedException();
        void INavigation.Go(int index) => throw new NotImplementedException();
        void INavigation.Go(int index, bool relative) => throw new NotImplementedException();
        void INavigation.Go(string url, LoadFlags flags) => throw new NotImplementedException();
        IWindowCollection IWindow.Frames { get => throw new NotImplementedException(); }
        string IWindow.Name { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        IWindow IWindow.Parent { get => throw new NotImplementedException(); }
        string IWindow.StatusText { get => throw new NotImplementedException(); }
        IWindow IWindow.Top { get => throw new NotImplementedException(); }
        IHistory IWindow.History { get => throw new NotImplementedException(); }
        event EventHandler IWindow.OnFocus { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event EventHandler IWindow.OnBlur { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event EventHandler IWindow.Error { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event EventHandler IWindow.Scroll { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        void IWindow.AttachEventHandler(string eventName, EventHandler handler) => throw new NotImplementedException();
        void IWindow.DetachEventHandler(string eventName, EventHandler handler) => throw new NotImplementedException();
        void IWindow.Focus() => throw new NotImplementedException();
        void IWindow.Open(string url) => throw new NotImplementedException();
        void IWindow.ScrollTo(int x, int y) => throw new NotImplementedException();
    }

    public partial class Node
    {
        /// <summary>
        /// Node likewise reports no layout, inner text, child nodes or DOM events through these
        /// members; only the members defined in WebBrowser.cs, such as GetAttribute, Children and
        /// GetElementById, answer.
        /// </summary>
        IElementCollection IElement.All { get => throw new NotImplementedException(); }
        int IElement.ClientWidth { get => throw new NotImplementedException(); }
        int IElement.ClientHeight { get => throw new NotImplementedException(); }
        int IElement.ScrollHeight { get => throw new NotImplementedException(); }
        int IElement.ScrollWidth { get => throw new NotImplementedException(); }
        int IElement.ScrollLeft { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        int IElement.ScrollTop { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        int IElement.OffsetHeight { get => throw new NotImplementedException(); }
        int IElement.OffsetWidth { get => throw new NotImplementedException(); }
        int IElement.OffsetLeft { get => throw new NotImplementedException(); }
        int IElement.OffsetTop { get => throw new NotImplementedException(); }
        IElement IElement.OffsetParent { get => throw new NotImplementedException(); }
        string IElement.InnerText { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        string IElement.InnerHTML { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        string IElement.OuterText { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        string IElement.OuterHTML { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        string IElement.Style { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        int IElement.TabIndex { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        bool IElement.Disabled { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        Stream IElement.ContentStream { get => throw new NotImplementedException(); }
        IElement IElement.AppendChild(IElement child) => throw new NotImplementedException();
        void IElement.Blur() => throw new NotImplementedException();
        void IElement.Focus() => throw new NotImplementedException();
        IElementCollection IElement.GetElementsByTagName(string id) => throw new NotImplementedException();
        void IElement.ScrollIntoView(bool alignWithTop) => throw new NotImplementedException();
        IAttributeCollection INode.Attributes { get => throw new NotImplementedException(); }
        INodeList INode.ChildNodes { get => throw new NotImplementedException(); }
        INode INode.FirstChild { get => throw new NotImplementedException(); }
        INode INode.LastChild { get => throw new NotImplementedException(); }
        string INode.LocalName { get => throw new NotImplementedException(); }
        INode INode.Next { get => throw new NotImplementedException(); }
        INode INode.Parent { get => throw new NotImplementedException(); }
        INode INode.Previous { get => throw new NotImplementedException(); }
        NodeType INode.Type { get => throw new NotImplementedException(); }
        string INode.Value { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        IntPtr INode.AccessibleObject { get => throw new NotImplementedException(); }
        event NodeEventHandler INode.Click { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.DoubleClick { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.KeyDown { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.KeyPress { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.KeyUp { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.MouseDown { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.MouseEnter { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.MouseLeave { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.MouseMove { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.MouseOver { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.MouseUp { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.OnFocus { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        event NodeEventHandler INode.OnBlur { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        INode INode.InsertBefore(INode newChild, INode refChild) => throw new NotImplementedException();
        INode INode.ReplaceChild(INode newChild, INode oldChild) => throw new NotImplementedException();
        INode INode.RemoveChild(INode child) => throw new NotImplementedException();
        INode INode.AppendChild(INode child) => throw new NotImplementedException();
        void INode.FireEvent(string eventName) => throw new NotImplementedException();
        void INode.AttachEventHandler(string eventName, EventHandler handler) => throw new NotImplementedException();
        void INode.DetachEventHandler(string eventName, EventHandler handler) => throw new NotImplementedException();
        void INode.AttachEventHandler(string eventName, Delegate handler) => throw new NotImplementedException();
        void INode.DetachEventHandler(string eventName, Delegate handler) => throw new NotImplementedException();
        IElement IDocument.Active { get => throw new NotImplementedException(); }
        string IDocument.ActiveLinkColor { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        IElementCollection IDocument.Anchors { get => throw new NotImplementedException(); }
        IElementCollection IDocument.Applets { get => throw new NotImplementedException(); }
        string IDocument.Background { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        string IDocument.BackColor { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        string IDocument.Charset { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        string IDocument.Cookie { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        IElement IDocument.DocumentElement { get => throw new NotImplementedException(); }
        IDocumentType IDocument.DocType { get => throw new NotImplementedException(); }
        string IDocument.Domain { get => throw new NotImplementedException(); }
        string IDocument.ForeColor { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        IElementCollection IDocument.Forms { get => throw new NotImplementedException(); }
        IElementCollection IDocument.Images { get => throw new NotImplementedException(); }
        IDOMImplementation IDocument.Implementation { get => throw new NotImplementedException(); }
        string IDocument.LinkColor { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        IElementCollection IDocument.Links { get => throw new NotImplementedException(); }
        IStylesheetList IDocument.Stylesheets { get => throw new NotImplementedException(); }
        string IDocument.VisitedLinkColor { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        IWindow IDocument.Window { get => throw new NotImplementedException(); }
        event EventHandler IDocument.LoadStopped { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        IAttribute IDocument.CreateAttribute(string name) => throw new NotImplementedException();
        IElement IDocument.CreateElement(string tagName) => throw new NotImplementedException();
        IElement IDocument.GetElement(int x, int y) => throw new NotImplementedException();
        IElementCollection IDocument.GetElementsByTagName(string id) => throw new NotImplementedException();
        void IDocument.Write(string text) => throw new NotImplementedException();
    }
}
