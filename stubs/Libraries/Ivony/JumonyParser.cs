// Stand-in for Jumony (Ivony.Html, Ivony.Html.Parser; not served by any registry here): an HTML
// document with CSS-selector look-ups, parsed by AngleSharp.
using System;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;

namespace Ivony.Html
{
    public interface IHtmlDocument
    {
        /// <summary>The first element matching the selector; throws when there is none.</summary>
        IHtmlElement FindFirst(string selector);

        bool Exists(string selector);
    }

    public interface IHtmlElement
    {
        string InnerText();

        /// <summary>The attribute of that name, or null when the element has none.</summary>
        IHtmlAttribute Attribute(string name);
    }

    public interface IHtmlAttribute
    {
        string Value();
    }

    class AngleDocument : IHtmlDocument
    {
        private readonly IDocument document;

        public AngleDocument(IDocument document)
        {
            this.document = document;
        }

        public IHtmlElement FindFirst(string selector)
        {
            var element = document.QuerySelector(selector);
            if (element == null)
                throw new InvalidOperationException("没有找到元素：" + selector);
            return new AngleElement(element);
        }

        public bool Exists(string selector)
        {
            return document.QuerySelector(selector) != null;
        }
    }

    class AngleElement : IHtmlElement, IHtmlAttribute
    {
        private readonly IElement element;
        private readonly string attributeValue;

        public AngleElement(IElement element, string attributeValue = null)
        {
            this.element = element;
            this.attributeValue = attributeValue;
        }

        public string InnerText()
        {
            return element.TextContent;
        }

        public IHtmlAttribute Attribute(string name)
        {
            var value = element.GetAttribute(name);
            return value == null ? null : new AngleElement(element, value);
        }

        public string Value()
        {
            return attributeValue;
        }
    }
}

namespace Ivony.Html.Parser
{
    public class JumonyParser
    {
        public IHtmlDocument Parse(string html)
        {
            return new AngleDocument(new HtmlParser().ParseDocument(html ?? ""));
        }
    }
}
