/*
 * Contract for producing a Bitmap snapshot from the stream at a given URI.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace NativeAPIs.SQXEasy.Interfaces
{
  public interface ISqxBitmapSnapshotFactory
  {
    Bitmap CreateBitmapSnapshot(Uri streamUri);
  }
}
