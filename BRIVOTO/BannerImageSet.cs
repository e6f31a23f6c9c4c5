/*
 * Turns page background images from MediaResources into 32-bit premultiplied-alpha bitmaps and
 * exposes them as readonly fields. Each field initializer fetches a fresh resource image and
 * passes it through ToPremultipliedImage, which redraws it into a new bitmap of the same size and
 * resolution and returns a clone. Field initializers run in declaration order before the
 * constructor body, so every image is ready once construction returns.
 */
using System.Drawing;

/// <summary>
/// All 24 images are converted when the instance is constructed. The Unregistered fields are separate
/// copies of the same resources, so disposing one image leaves its counterpart usable.
/// </summary>
public sealed class BannerImageSet
{
    public readonly Image RegisteredHomeBackground = ToPremultipliedImage(MediaResources.HomePageBackground());

    public readonly Image RegisteredCleanerBackground = ToPremultipliedImage(MediaResources.CleanerPageBackground());

    public readonly Image RegisteredScanBackground = ToPremultipliedImage(MediaResources.ScanPageBackground());

    public readonly Image RegisteredAfterBackground = ToPremultipliedImage(MediaResources.AfterFixPageBackground());

    public readonly Image RegisteredDeepCleanerBackground = ToPremultipliedImage(MediaResources.DeepCleanerPageBackground());

    public readonly Image RegisteredStartupBackground = ToPremultipliedImage(MediaResources.StartupPageBackground());

    public readonly Image RegisteredRestoreBackground = ToPremultipliedImage(MediaResources.RestorePageBackground());

    public readonly Image RegisteredDuplicatesBackground = ToPremultipliedImage(MediaResources.DuplicatesPageBackground());

    public readonly Image RegisteredBackupBackground = ToPremultipliedImage(MediaResources.RegistrySettingsPageBackground());

    public readonly Image RegisteredDefragBackground = ToPremultipliedImage(MediaResources.FileSettingsPageBackground());

    public readonly Image RegisteredCleanupBackground = ToPremultipliedImage(MediaResources.IgnoreListPageBackground());

    public readonly Image RegisteredUtilityBackground = ToPremultipliedImage(MediaResources.GeneralSettingsPageBackground());

    public readonly Image UnregisteredHomeBackground = ToPremultipliedImage(MediaResources.HomePageBackground());

    public readonly Image UnregisteredCleanerBackground = ToPremultipliedImage(MediaResources.CleanerPageBackground());

    public readonly Image UnregisteredScanBackground = ToPremultipliedImage(MediaResources.ScanPageBackground());

    public readonly Image UnregisteredAfterBackground = ToPremultipliedImage(MediaResources.AfterFixPageBackground());

    public readonly Image UnregisteredDeepCleanerBackground = ToPremultipliedImage(MediaResources.DeepCleanerPageBackground());

    public readonly Image UnregisteredStartupBackground = ToPremultipliedImage(MediaResources.StartupPageBackground());

    public readonly Image UnregisteredRestoreBackground = ToPremultipliedImage(MediaResources.RestorePageBackground());

    public readonly Image UnregisteredDuplicatesBackground = ToPremultipliedImage(MediaResources.DuplicatesPageBackground());

    public readonly Image UnregisteredBackupBackground = ToPremultipliedImage(MediaResources.RegistrySettingsPageBackground());

    public readonly Image UnregisteredDefragBackground = ToPremultipliedImage(MediaResources.FileSettingsPageBackground());

    public readonly Image UnregisteredCleanupBackground = ToPremultipliedImage(MediaResources.IgnoreListPageBackground());

    public readonly Image UnregisteredUtilityBackground = ToPremultipliedImage(MediaResources.GeneralSettingsPageBackground());

    /// <summary>
    /// The body is empty because all work happens in the field initializers, which have already run
    /// when this body starts.
    /// </summary>
    public BannerImageSet()
    {
    }

    /// <summary>
    /// Copies source pixel for pixel into a new bitmap in Format32bppPArgb, where each colour
    /// channel is already multiplied by alpha. The source is neither changed nor disposed here, so
    /// the caller keeps ownership of it.
    /// </summary>
    private static Image ToPremultipliedImage(Image source)
    {
        // Declared outside the using block so the clone outlives the disposal of the working
        // bitmap.
        Image result = null;
        using (var bitmap = new Bitmap(source.Width, source.Height,
            System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
        {
            // Copying the source's DPI means later drawing that honours resolution scales this
            // copy the same way it would scale the source.
            bitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                // The source and destination rectangles are the same size and measured in pixels,
                // so the copy is 1:1 whatever the DPI; for example, an 800x120 source fills the
                // 800x120 bitmap with no scaling.
                graphics.DrawImage(source, new Rectangle(new Point(0, 0), bitmap.Size),
                    new Rectangle(new Point(0, 0), bitmap.Size), GraphicsUnit.Pixel);
            }
            // The clone is taken because the using block disposes bitmap as soon as it ends, and
            // returning bitmap itself would hand out a disposed image.
            result = bitmap.Clone() as Image;
        }
        return result;
    }
}
