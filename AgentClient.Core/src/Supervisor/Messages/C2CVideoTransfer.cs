using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Supervisor.Messages
{
  /// <summary>
  /// Carries one screenshot as a JPEG, Base64-encoded after the base C2C fields.
  /// </summary>
  [PowerMessage(MessageId = PowerMessageId.C2CVideoTransfer)]
  public class C2CVideoTransfer : C2CMessageBase
  {
    private readonly Bitmap screenshot;

    public C2CVideoTransfer(int sendAgentId,
      int receiveAgentId,
      Bitmap screenshot,
      ChannelType transferChannel)
      : base(PowerMessageId.C2CVideoTransfer, sendAgentId, receiveAgentId, transferChannel)
    {
      this.screenshot = screenshot;
      // This sets the static encoder field, so every later BitmapToByteArray call, including those
      // from other instances, uses the quality parameter. Until the first sending instance exists,
      // no quality parameter is added.
      encoder = Encoder.Quality;
    }

    public C2CVideoTransfer(PowerHeader header, string data) : base(header, data)
    {
      // The Base64 text comes from the undecoded client data. Invalid Base64 throws
      // FormatException from here.
      var bytes = System.Convert.FromBase64String(Client2ClientDataUnCode);
      screenshot = ByteArrayToBitmap(bytes);
    }

    public override string Data
    {
      get
      {
        var myData = base.Data;
        byte[] byteArray;
        byteArray = BitmapToByteArray(screenshot);
        var imageAsBase4 = System.Convert.ToBase64String(byteArray);
        return myData + imageAsBase4;
      }
    }

    public Bitmap Screenshot { get { return screenshot; } }

    /// <summary>
    /// With a null bitmap, Save is skipped and an empty array is returned, which encodes as an
    /// empty Base64 string.
    /// </summary>
    public static byte[] BitmapToByteArray(Bitmap bitmap)
    {
      var memoryStream = new MemoryStream();
      // The quality value is 70 on the 0–100 JPEG scale, which trades image detail for smaller
      // messages.
      var encoderParameters = InitEncoderParameters(70);
      bitmap?.Save(memoryStream, JgpEncoder, encoderParameters);
      // The stream must be rewound before reading, otherwise Read starts at the end and returns
      // nothing.
      memoryStream.Position = 0;
      var bytesize = new byte[memoryStream.Length];
      memoryStream.Read(bytesize, 0, (int) memoryStream.Length);
      Logger.Debug("Bytesize {0}", bytesize.Length);
      return bytesize;
    }

    public Bitmap ByteArrayToBitmap(byte[] bytes)
    {
      Logger.Debug("Bytesize {0}", bytes.Length);
      ImageConverter ic = new ImageConverter();
      using (Image img = (Image)ic.ConvertFrom(bytes))
      {
        // The image is copied into a new Bitmap so the result does not depend on the converted Image
        // or its source.
        return img != null ? new Bitmap(img) : null;
      }
    }

    internal override string GetLogAbleData(string data)
    {
      // Only the ids are logged, keeping the large Base64 image out of the log.
      return $"C2CVideoTransfer SendAgentId={SendAgentId}, ReceiveAgentId={ReceiveAgentId}";
    }

    private static EncoderParameters InitEncoderParameters(long imageQuality)
    {
      var encoderParameters = new EncoderParameters(1);
      if (encoder == null)
        return encoderParameters;
      var encoderParameter = new EncoderParameter(encoder, imageQuality);
      encoderParameters.Param[0] = encoderParameter;
      return encoderParameters;
    }

    /// <summary>
    /// The list searched is the decoders, not the encoders. If nothing matches, the first codec is
    /// returned in place of JPEG.
    /// </summary>
    private static ImageCodecInfo GetEncoder(ImageFormat format)
    {
      ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();

      if (format == null)
        return codecs[0];

      foreach (ImageCodecInfo codec in codecs)
      {
        if (codec.FormatID == format.Guid)
          return codec;
      }
      return codecs[0];
    }

    private static Encoder encoder;
    private static readonly ImageCodecInfo JgpEncoder = GetEncoder(ImageFormat.Jpeg);
  }
}
