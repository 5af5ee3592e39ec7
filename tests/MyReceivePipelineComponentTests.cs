/*
 * Drives the component through Run and checks three outcomes: an OperationType element's text is
 * promoted, an absent or unrelated value is left as it was, and non-XML input throws.
 */
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.BizTalk.Message.Interop;
using MyReceivePipeline;
using Xunit;

public class MyReceivePipelineComponentTests
{
    private const string Ns = "http://customoperation";

    /// <summary>
    /// Passing null skips promotion, so the component sees a context with no OperationType property
    /// at all.
    /// </summary>
    private static IBaseMessage Run(string operationType)
    {
        Message message = new Message { Data = new MemoryStream(Encoding.UTF8.GetBytes("body")) };
        if (operationType != null)
        {
            message.Promote("OperationType", Ns, operationType);
        }
        return new MyReceivePipelineComponent().Execute(null, message);
    }

    [Fact]
    public void PromotesOperationTextAndRewindsBody()
    {
        IBaseMessage result = Run("<OperationType>Create</OperationType>");
        Assert.Equal("Create", result.Context.Read("OperationType", Ns));
        // ReadToEnd starts at the stream's current position, so this passes only if Execute leaves
        // the body at its beginning.
        Assert.Equal("body", new StreamReader(result.BodyPart.Data).ReadToEnd());
    }

    [Theory]
    [InlineData(null)]
    [InlineData("<Other>Create</Other>")]
    public void LeavesContextWithoutPropertyOrElement(string operationType)
    {
        Assert.Equal(operationType, Run(operationType).Context.Read("OperationType", Ns));
    }

    [Fact]
    public void RejectsValueThatIsNotXml()
    {
        Assert.Throws<XmlException>(() => Run("Create"));
    }
}
