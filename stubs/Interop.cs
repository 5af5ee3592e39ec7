// Stand-in for the host server's interop assembly, which no registry serves.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.BizTalk.Message.Interop
{
    /// <summary>
    /// Message imitates a BizTalk message by acting as its own body part and context, keeping
    /// promoted properties in a dictionary keyed by name and namespace.
    /// </summary>
    public interface IBaseMessage
    {
        IBaseMessagePart BodyPart { get; }
        IBaseMessageContext Context { get; }
    }

    public interface IBaseMessagePart
    {
        Stream Data { get; }
    }

    public interface IBaseMessageContext
    {
        object Read(string name, string ns);
        void Promote(string name, string ns, object value);
    }

    public class Message : IBaseMessage, IBaseMessagePart, IBaseMessageContext
    {
        private readonly Dictionary<(string, string), object> properties = new();

        public IBaseMessagePart BodyPart
        {
            get { return this; }
        }

        public IBaseMessageContext Context
        {
            get { return this; }
        }

        public Stream Data { get; set; }

        public object Read(string name, string ns)
        {
            return properties.GetValueOrDefault((name, ns));
        }

        public void Promote(string name, string ns, object value)
        {
            properties[(name, ns)] = value;
        }
    }
}

namespace Microsoft.BizTalk.Component.Interop
{
    using Microsoft.BizTalk.Message.Interop;

    public interface IPipelineContext
    {
    }

    public interface IBaseComponent
    {
        string Name { get; }
        string Version { get; }
        string Description { get; }
    }

    public interface IComponent
    {
        IBaseMessage Execute(IPipelineContext context, IBaseMessage message);
    }

    public static class CategoryTypes
    {
        public const string CATID_PipelineComponent = "9477e80c-d353-4bdf-a739-482018546ee8";
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ComponentCategoryAttribute : Attribute
    {
        public ComponentCategoryAttribute(string category)
        {
        }
    }
}
