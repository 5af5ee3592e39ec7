/*
 * Parses an XML value stored in the message context and promotes the inner text of its first
 * OperationType element under the same property name and namespace, so later stages can route on
 * it. The body stream is read to its end and rewound; the same message is returned.
 */
using System;
using System.IO;
using System.Xml;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.Component.Interop;
using System.Runtime.InteropServices;

namespace MyReceivePipeline
{

    [ComponentCategory("9d0e4101-4cce-4536-83fa-4a5040674ad6")]
    [ComponentCategory(CategoryTypes.CATID_PipelineComponent)]
    [Guid("3499915A-776B-44fb-AAD9-C2A3706EB94F")]
    public class MyReceivePipelineComponent : IBaseComponent, IComponent
    {

        public MyReceivePipelineComponent()
        {
            
        }

        public string Name
        {
            get { return "MyReceivePipeline"; }
        }


        public string Version
        {
            get { return "1.0"; }
        }

        public IBaseMessage Execute(IPipelineContext pc, IBaseMessage inmsg)
        {
            // Define message part and stream
            IBaseMessagePart bodyPart = inmsg.BodyPart;
            Stream originalMessageStream = bodyPart.Data;
            StreamReader reader = new StreamReader(originalMessageStream);

            // Read the body stream, then rewind it
            reader.ReadToEnd();
            // Rewinding lets later pipeline stages read the body from the start.
            originalMessageStream.Seek(0, SeekOrigin.Begin);

            // When the property is absent this is null and the message passes through without
            // promotion.
            string opFieldStr = (string)inmsg.Context.Read("OperationType", "http://customoperation");
            if(opFieldStr != null) 
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A value that is not well-formed XML makes this throw and fails the pipeline.
                xmlDoc.LoadXml(opFieldStr);
                XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("OperationType");

                // The indexer gives null on an empty list, so nothing is promoted when no
                // OperationType element exists.
                if(xmlNodeList[0] != null) 
                {
                    string opType = xmlNodeList[0].InnerText;
                    // For example, a value of "<OperationType>Create</OperationType>" is promoted
                    // as "Create".
                    inmsg.Context.Promote("OperationType", "http://customoperation", opType);
                }
            }

            return inmsg;
        }

        public string Description
        {
            get { return "Custom pipeline for promoting a property for routing"; }
        }
    }
}
