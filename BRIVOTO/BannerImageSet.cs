using System.Drawing;

/// <summary>
/// All 24 images are converted when the instance is constructed. The Unregistered fields are separate
/// copies of the same resources, so disposing one image leaves its counterpart usable.
/// </summary>
public sealed class BannerImageSet
{
    public readonly Image RegisteredHomeBackground = ToPremultipliedImage(Resources2.ResourceBitmap01());

    public readonly Image RegisteredCleanerBackground = ToPremultipliedImage(Resources2.ResourceBitmap02());

    public readonly Image RegisteredScanBackground = ToPremultipliedImage(Resources2.ResourceBitmap03());

    public readonly Image RegisteredAfterBackground = ToPremultipliedImage(Resources2.ResourceBitmap04());

    public readonly Image RegisteredDeepCleanerBackground = ToPremultipliedImage(Resources2.ResourceBitmap05());

    public readonly Image RegisteredStartupBackground = ToPremultipliedImage(Resources2.ResourceBitmap07());

    public readonly Image RegisteredRestoreBackground = ToPremultipliedImage(Resources2.ResourceBitmap08());

    public readonly Image RegisteredDuplicatesBackground = ToPremultipliedImage(Resources2.ResourceBitmap06());

    public readonly Image RegisteredBackupBackground = ToPremultipliedImage(Resources2.ResourceBitmap09());

    public readonly Image RegisteredDefragBackground = ToPremultipliedImage(Resources2.ResourceBitmap10());

    public readonly Image RegisteredCleanupBackground = ToPremultipliedImage(Resources2.ResourceBitmap11());

    public readonly Image RegisteredUtilityBackground = ToPremultipliedImage(Resources2.ResourceBitmap12());

    public readonly Image UnregisteredHomeBackground = ToPremultipliedImage(Resources2.ResourceBitmap01());

    public readonly Image UnregisteredCleanerBackground = ToPremultipliedImage(Resources2.ResourceBitmap02());

    public readonly Image UnregisteredScanBackground = ToPremultipliedImage(Resources2.ResourceBitmap03());

    public readonly Image UnregisteredAfterBackground = ToPremultipliedImage(Resources2.ResourceBitmap04());

    public readonly Image UnregisteredDeepCleanerBackground = ToPremultipliedImage(Resources2.ResourceBitmap05());

    public readonly Image UnregisteredStartupBackground = ToPremultipliedImage(Resources2.ResourceBitmap07());

    public readonly Image UnregisteredRestoreBackground = ToPremultipliedImage(Resources2.ResourceBitmap08());

    public readonly Image UnregisteredDuplicatesBackground = ToPremultipliedImage(Resources2.ResourceBitmap06());

    public readonly Image UnregisteredBackupBackground = ToPremultipliedImage(Resources2.ResourceBitmap09());

    public readonly Image UnregisteredDefragBackground = ToPremultipliedImage(Resources2.ResourceBitmap10());

    public readonly Image UnregisteredCleanupBackground = ToPremultipliedImage(Resources2.ResourceBitmap11());

    public readonly Image UnregisteredUtilityBackground = ToPremultipliedImage(Resources2.ResourceBitmap12());

    public BannerImageSet()
    {
    }

    /// <summary>
    /// The image is redrawn into 32bpp premultiplied ARGB, which GDI+ can blend without converting
    /// pixels on each draw.
    /// </summary>
    private static Image ToPremultipliedImage(Image source)
    {
        Image result = null;
        using (var bitmap = new Bitmap(source.Width, source.Height,
            System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
        {
            // Copying the resolution keeps the image's physical size the same as the source when
            // it is drawn without an explicit size.
            bitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                // The source and target rectangles are both the full bitmap in pixels, so pixels
                // map one to one with no scaling.
                graphics.DrawImage(source, new Rectangle(new Point(0, 0), bitmap.Size),
                    new Rectangle(new Point(0, 0), bitmap.Size), GraphicsUnit.Pixel);
            }
            // The clone must be taken before the using block disposes the bitmap; returning the
            // bitmap itself would hand back a disposed image.
            result = bitmap.Clone() as Image;
        }
        return result;
    }
}
