// Does the host's part.
using System;
using System.IO;
using Microsoft.BizTalk.Message.Interop;
using MyReceivePipeline;

// Runs the component once from the command line: the file named by the first argument becomes the
// message body, an optional second argument is promoted as OperationType, and the resulting
// property and body text are printed.
MyReceivePipelineComponent component = new MyReceivePipelineComponent();
Console.WriteLine($"{component.Name} {component.Version}: {component.Description}");
Message message = new Message { Data = File.OpenRead(args[0]) };
if (args.Length > 1)
{
    message.Promote("OperationType", "http://customoperation", args[1]);
}
IBaseMessage result = component.Execute(null, message);
Console.WriteLine("OperationType: " + result.Context.Read("OperationType", "http://customoperation"));
Console.WriteLine(new StreamReader(result.BodyPart.Data).ReadToEnd());
