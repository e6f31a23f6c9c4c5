/*
 * Builds the home page of the main window: a fixed 900×567 layout of labels, pictures, a scan
 * button and a fix button, with texts from StringResources and font sizes chosen by UI culture.
 * The host MainForm must be passed to SetMainWindow before the panel gets input, because the
 * handlers reach it through GetMainWindow. RefreshStatus reads the saved scan result files, adds
 * up their error counts and hands the total to UpdateStatusPanel. UpdateStatusPanel then shows the
 * register panel for unregistered copies, or colours the status banner by error band for
 * registered ones. The fix button sends registered users to scan results and takes others through
 * purchase and dialog steps, and on Load ScaleControls stretches the child controls to the panel's
 * real size.
 */
using ComponentFactory.Krypton.Toolkit;
using Setup;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed class HomePanel : UserControl
{
	/// <summary>
	/// Host form, null until SetMainWindow runs; most handlers dereference it with no null check.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private MainForm mainWindow;

	private KryptonLabel scanTitleLabel;

	private KryptonWrapLabel lastScanCaptionLabel;

	private KryptonLabel lastScanDateLabel;

	private KryptonWrapLabel errorsCaptionLabel;

	private KryptonWrapLabel errorCountLabel;

	private PictureBox checkedPicture;

	private KryptonWrapLabel errorsHintLabel;

	private KryptonWrapLabel scanHintLabel;

	public KryptonLinkLabel buyLinkLabel;

	public PictureBox bannerPicture;

	private AccentButton fixButton;

	private CleanButton scanButton;

	private PictureBox uncheckedPicture;

	private PictureBox bulletPicture;

	private PictureBox nextArrowPicture;

	public Label headerLabel;

	private Label statusLabel;

	public Label subtitleLabel;

	public KryptonLabel editionLabel;

	private ContentPanel registerPanel;

	private KryptonWrapLabel registerTitleLabel;

	private KryptonWrapLabel registerTextLabel;

	private ContentPanel lastScanPanel;

	private KryptonWrapLabel registerLinkLabel;

	private SectionPanel registerTextPanel;

	/// <summary>
	/// Disposed in Dispose only when it is non-null.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	public HomePanel()
	{
		// Must run first, because it creates every control that the lines below assign to.
		InitializeComponent();
		fixButton.Text = StringResources.FixButtonText();
		lastScanCaptionLabel.Text = StringResources.ResourceText355();
		// RefreshStatus repeats this choice, so the button text follows any later change in
		// license state.
		scanButton.Text = (LicenseState.IsRegistered() ? StringResources.ScanButtonText() : StringResources.UnregisteredScanButtonText());
		scanTitleLabel.Text = StringResources.HomeScanTitle();
		lastScanCaptionLabel.Text = StringResources.ResourceText355();
		lastScanDateLabel.Text = StringResources.LastScanDatePlaceholder();
		errorsCaptionLabel.Text = StringResources.ErrorsCaption();
		errorCountLabel.Text = StringResources.ErrorCountPlaceholder();
		errorsHintLabel.Text = StringResources.ErrorsHint();
		scanHintLabel.Text = StringResources.ScanHint();
		buyLinkLabel.Text = StringResources.HelpLinkText();
		editionLabel.Text = StringResources.ResourceText355();
		statusLabel.Text = StringResources.LowErrorsStatus();
		registerTitleLabel.Text = StringResources.RegisterPanelTitle();
		registerTextLabel.Text = StringResources.RegisterPanelText();
		// UpdateStatusPanel sets this again on every refresh, keeping it in step with
		// registration.
		registerPanel.Visible = !LicenseState.IsRegistered();
		registerLinkLabel.Text = StringResources.RegisterLinkText();
		// The culture string picks a set of font sizes, and every branch uses the same family,
		// fontName. A control not set in a branch keeps its size from InitializeComponent; for
		// example, in the last branch only the scan button changes, and only for unregistered
		// copies.
		string culture = Mutual.MyCultureInfo();
		string fontName = StringTable.Get(-1082033967);
		if (culture == StringTable.Get(-1082044342) || culture == StringTable.Get(-1082044227) || culture == StringTable.Get(-1082047226))
		{
			registerTitleLabel.StateCommon.Font = new Font(fontName, 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
			registerTextLabel.StateCommon.Font = new Font(fontName, 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
			fixButton.Font = new Font(fontName, 10f, FontStyle.Bold, GraphicsUnit.Point, 204);
		}
		else if (culture == StringTable.Get(-1082044236))
		{
			registerTitleLabel.StateCommon.Font = new Font(fontName, 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
			registerTextLabel.StateCommon.Font = new Font(fontName, 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
			fixButton.Font = new Font(fontName, 9f, FontStyle.Bold, GraphicsUnit.Point, 204);
		}
		else if (culture == StringTable.Get(-1082043068))
		{
			fixButton.Font = new Font(fontName, 8f, FontStyle.Bold, GraphicsUnit.Point, 204);
			registerTitleLabel.StateCommon.Font = new Font(fontName, 14f, FontStyle.Bold, GraphicsUnit.Point, 0);
		}
		else if (culture == StringTable.Get(-1082047111))
		{
			registerTitleLabel.StateCommon.Font = new Font(fontName, 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
			registerTextLabel.StateCommon.Font = new Font(fontName, 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
			fixButton.Font = new Font(fontName, 7f, FontStyle.Bold, GraphicsUnit.Point, 204);
			scanButton.Font = new Font(fontName, 11f, FontStyle.Bold, GraphicsUnit.Point, 204);
		}
		else if (culture == StringTable.Get(-1082059491))
		{
			registerTitleLabel.StateCommon.Font = new Font(fontName, 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
			registerTextLabel.StateCommon.Font = new Font(fontName, 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			scanButton.Font = new Font(fontName, 11f, FontStyle.Bold, GraphicsUnit.Point, 204);
		}
		else if (culture == StringTable.Get(-1082053945) || culture == StringTable.Get(-1082042957) || culture == StringTable.Get(-1082044333) || culture == StringTable.Get(-1082053826))
		{
			registerTitleLabel.StateCommon.Font = new Font(fontName, 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
			registerTextLabel.StateCommon.Font = new Font(fontName, 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
		}
		else if (culture == StringTable.Get(-1082043046))
		{
			registerTitleLabel.StateCommon.Font = new Font(fontName, 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
			registerTextLabel.StateCommon.Font = new Font(fontName, 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		}
		else if (culture == StringTable.Get(-1082043059))
		{
			registerTitleLabel.StateCommon.Font = new Font(fontName, 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
			registerTextLabel.StateCommon.Font = new Font(fontName, 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			scanButton.Font = new Font(fontName, 11f, FontStyle.Bold, GraphicsUnit.Point, 204);
		}
		else if (culture == StringTable.Get(-1082053940))
		{
			if (!LicenseState.IsRegistered())
			{
				scanButton.Font = new Font(fontName, 17f, FontStyle.Bold, GraphicsUnit.Point, 204);
			}
		}
		// Replaces the text colour set in InitializeComponent with the colour SetStatusBanner uses
		// for the lowest error band.
		errorCountLabel.StateCommon.TextColor = Color.FromArgb(73, 185, 112);
	}

	/// <summary>
	/// Controls.Add appends to the collection, so renewLabel, added last, sits behind the other ten in
	/// z-order.
	/// </summary>
	public HomePanel(KryptonWrapLabel homeNavLabel, KryptonWrapLabel scanNavLabel, KryptonWrapLabel cleanNavLabel, KryptonWrapLabel toolsNavLabel, KryptonWrapLabel settingsNavLabel, KryptonWrapLabel renewLabel, KryptonWrapLabel computerNameLabel, KryptonWrapLabel motherboardLabel, KryptonWrapLabel processorLabel, KryptonWrapLabel osLabel, KryptonWrapLabel memoryLabel)
		: this()
	{
		// The labels are created elsewhere; adding a control to this collection removes it from
		// any parent it had before.
		base.Controls.Add(homeNavLabel);
		base.Controls.Add(scanNavLabel);
		base.Controls.Add(cleanNavLabel);
		base.Controls.Add(toolsNavLabel);
		base.Controls.Add(settingsNavLabel);
		base.Controls.Add(computerNameLabel);
		base.Controls.Add(motherboardLabel);
		base.Controls.Add(processorLabel);
		base.Controls.Add(osLabel);
		base.Controls.Add(memoryLabel);
		base.Controls.Add(renewLabel);
	}

	/// <summary>
	/// Returns the stored host as it is, so it is null if SetMainWindow has not been called.
	/// </summary>
	private MainForm GetMainWindow()
	{
		return mainWindow;
	}

	public void SetMainWindow(MainForm main)
	{
		mainWindow = main;
	}

	/// <summary>
	/// Only presses on the panel's own background raise this; presses on child controls go to those
	/// controls.
	/// </summary>
	private void OnPanelMouseDown(object sender, MouseEventArgs e)
	{
		GetMainWindow().HandleTitleBarPress(e);
	}

	/// <summary>
	/// As with MouseDown, only clicks on the panel's own surface reach the host here.
	/// </summary>
	private void OnPanelMouseClick(object sender, MouseEventArgs e)
	{
		GetMainWindow().HandleWindowButtons(e);
	}

	private void OnScanButtonClick(object sender, EventArgs e)
	{
		GetMainWindow().ShowMainPage(false);
	}

	/// <summary>
	/// Which files exist and whether the copy is registered decide the result. Each file is
	/// decrypted and only row 0 of table 0 is read. Any exception while reading a source marks it
	/// as failed and is not passed on.
	/// </summary>
	public void RefreshStatus()
	{
		scanButton.Text = (LicenseState.IsRegistered() ? StringResources.ScanButtonText() : StringResources.UnregisteredScanButtonText());
		int totalErrors = 0;
		int registryErrors = 0;
		int fileErrors = 0;
		DateTime registryDate = DateTime.MinValue;
		DateTime fileDate = DateTime.MinValue;
		bool registryFailed = false;
		bool fileFailed = false;
		// If neither file exists, the count shows its placeholder and UpdateStatusPanel receives
		// 0.
		if (File.Exists(Mutual.XmlRegistryErrorsPath) || File.Exists(Mutual.XmlFileErrorsPath))
		{
			if (LicenseState.IsRegistered())
			{
				// A missing file leaves its count at 0 and its failed flag false, so it acts as a
				// successful zero source. For example, a registry file alone with 25 errors gives
				// a total of 25.
				if (File.Exists(Mutual.XmlRegistryErrorsPath))
				{
					try
					{
						DataTable dataTable = Mutual.DecryptFile(Mutual.XmlRegistryErrorsPath).Tables[0];
						registryErrors = Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082053125)]);
						registryDate = Convert.ToDateTime(dataTable.Rows[0][StringTable.Get(-1082053910)]);
					}
					catch
					{
						registryFailed = true;
					}
				}
				if (File.Exists(Mutual.XmlFileErrorsPath))
				{
					try
					{
						DataTable dataTable = Mutual.DecryptFile(Mutual.XmlFileErrorsPath).Tables[0];
						// Ten counter columns are summed; a missing column or a non-numeric value
						// throws and sets fileFailed.
						fileErrors = Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082053898)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082054015)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082053994)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082053974)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082053959)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082054068)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082054051)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082054030)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082054137)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082054119)]);
						fileDate = Convert.ToDateTime(dataTable.Rows[0][StringTable.Get(-1082053910)]);
					}
					catch
					{
						fileFailed = true;
					}
				}
				DateTime lastDate = registryDate;
				// When both sources read correctly, 12 registry errors plus 30 file errors give
				// 42, which UpdateStatusPanel places in the 40–59 band.
				if (!registryFailed && !fileFailed)
				{
					totalErrors = registryErrors + fileErrors;
					lastDate = ((registryDate >= fileDate) ? registryDate : fileDate);
				}
				else if (!registryFailed)
				{
					totalErrors = registryErrors;
					lastDate = registryDate;
				}
				else if (!fileFailed)
				{
					totalErrors = fileErrors;
					lastDate = fileDate;
				}
				else
				{
					// Both sources failed, so placeholders are shown and the band is chosen for 0
					// errors.
					lastScanDateLabel.Text = StringResources.NoLastScanText();
					errorCountLabel.Text = StringResources.ErrorCountPlaceholder();
					UpdateStatusPanel(totalErrors);
					return;
				}
				errorCountLabel.Text = totalErrors.ToString();
				// The displayed date comes from LicenseState, not from the dates read out of the
				// files.
				lastScanDateLabel.Text = ((LicenseState.GetLastScanDate() > DateTime.MinValue) ? LicenseState.GetLastScanDate().ToShortDateString() : StringResources.NoLastScanText());
				UpdateStatusPanel(totalErrors);
			}
			else
			{
				DateTime lastDate;
				if (File.Exists(Mutual.XmlFileErrorsPath))
				{
					try
					{
						DataTable dataTable = Mutual.DecryptFile(Mutual.XmlFileErrorsPath).Tables[0];
						// This branch ignores the registry file and adds only three of the ten
						// counters that the registered branch reads.
						fileErrors = Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082054030)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082054137)]) + Convert.ToInt32(dataTable.Rows[0][StringTable.Get(-1082054119)]);
						fileDate = Convert.ToDateTime(dataTable.Rows[0][StringTable.Get(-1082053910)]);
					}
					catch
					{
						fileFailed = true;
					}
				}
				lastDate = registryDate;
				if (!fileFailed)
				{
					totalErrors = fileErrors;
					lastDate = ((registryDate >= fileDate) ? registryDate : fileDate);
				}
				else
				{
					// An unreadable file gives the same placeholders and zero band as the
					// registered case where both sources fail.
					lastScanDateLabel.Text = StringResources.NoLastScanText();
					errorCountLabel.Text = StringResources.ErrorCountPlaceholder();
					UpdateStatusPanel(totalErrors);
					return;
				}
				errorCountLabel.Text = totalErrors.ToString();
				lastScanDateLabel.Text = ((LicenseState.GetLastScanDate() > DateTime.MinValue) ? LicenseState.GetLastScanDate().ToShortDateString() : StringResources.NoLastScanText());
				UpdateStatusPanel(totalErrors);
			}
		}
		else
		{
			lastScanDateLabel.Text = ((LicenseState.GetLastScanDate() > DateTime.MinValue) ? LicenseState.GetLastScanDate().ToShortDateString() : StringResources.NoLastScanText());
			errorCountLabel.Text = StringResources.ErrorCountPlaceholder();
			UpdateStatusPanel(totalErrors);
		}
	}

	/// <summary>
	/// For unregistered copies, the register panel is raised over the status label; both occupy the
	/// same bounds, 249,133 at 611×102, so only one is visible.
	/// </summary>
	private void UpdateStatusPanel(int totalErrors)
	{
		if (!LicenseState.IsRegistered())
		{
			statusLabel.Visible = false;
			registerPanel.Visible = true;
			registerPanel.BringToFront();
		}
		else
		{
			statusLabel.Visible = true;
			registerPanel.Visible = false;
			registerPanel.SendToBack();
			// Bands are 0–19 → 0, 20–39 → 1, 40–59 → 2 and 60 or more → 3. A negative total
			// matches no band and leaves the banner unchanged.
			if (totalErrors >= 0 && totalErrors < 20)
			{
				SetStatusBanner(0);
				return;
			}
			if (totalErrors >= 20 && totalErrors < 40)
			{
				SetStatusBanner(1);
				return;
			}
			if (totalErrors >= 40 && totalErrors < 60)
			{
				SetStatusBanner(2);
				return;
			}
			if (totalErrors >= 60)
			{
				SetStatusBanner(3);
			}
		}
	}

	/// <summary>
	/// Each band sets the background, text colour and message together; any value outside 0–3
	/// leaves the label as it is.
	/// </summary>
	private void SetStatusBanner(int status)
	{
		switch (status)
		{
		case 0:
			statusLabel.BackColor = Color.FromArgb(73, 185, 112);
			statusLabel.ForeColor = Color.White;
			statusLabel.Text = StringResources.LowErrorsStatus();
			break;
		case 1:
			statusLabel.BackColor = Color.FromArgb(255, 229, 153);
			statusLabel.ForeColor = Color.Black;
			statusLabel.Text = StringResources.MediumErrorsStatus();
			break;
		case 2:
			statusLabel.BackColor = Color.FromArgb(251, 173, 43);
			statusLabel.ForeColor = Color.Black;
			statusLabel.Text = StringResources.HighErrorsStatus();
			break;
		case 3:
			statusLabel.BackColor = Color.FromArgb(251, 173, 43);
			statusLabel.ForeColor = Color.Black;
			statusLabel.Text = StringResources.HighErrorsStatus();
			break;
		}
	}

	/// <summary>
	/// Registered copies go straight to results. Unregistered copies open the buy link when one is
	/// configured, then see a cleanup dialog when no errors are stored or an error dialog
	/// otherwise.
	/// </summary>
	private void OnFixButtonClick(object sender, EventArgs e)
	{
		if (LicenseState.IsRegistered())
		{
			// Short-circuit evaluation means LoadFileErrorsFromFile runs only when
			// LoadRegErrorsFromFile returns 0.
			if (Mutual.LoadRegErrorsFromFile() != 0 || Mutual.LoadFileErrorsFromFile() != 0)
			{
				// The final false here differs from the true passed in the OneTimes case below.
				GetMainWindow().ShowScanResults(MainForm.BuildBadRegKeyTree(), GetMainWindow().RecycleBinScanner, GetMainWindow().TempScanner, GetMainWindow().InternetCacheScanner, GetMainWindow().LogScanner, GetMainWindow().MemoryDumpScanner, GetMainWindow().ThumbCacheScanner, GetMainWindow().SearchIndexScanner, GetMainWindow().ChromeCookieScanner, GetMainWindow().FirefoxCookieScanner, GetMainWindow().EdgeCookieScanner, false);
			}
			else
			{
				GetMainWindow().NavigateToPage(ActionKind.actionFirsttime, MainForm.BuildBadRegKeyTree(), false);
			}
		}
		else
		{
			if (!LicenseState.IsRegistered() && !string.IsNullOrEmpty(GetMainWindow().Config.Buylink))
			{
				Reviver.OpenReviverUrl(ReviverType.Hyperlink, GetMainWindow().Config.Buylink, false, false);
			}
			try
			{
				int errorCount = 0;
				// If neither result file exists, errorCount stays 0 and the cleanup dialog path is
				// taken.
				if (File.Exists(Mutual.XmlRegistryErrorsPath) || File.Exists(Mutual.XmlFileErrorsPath))
				{
					errorCount = Mutual.LoadErrors;
				}
				if (errorCount <= 0)
				{
					CleanupDialog cleanupDialog = new CleanupDialog(errorCount, false, GetMainWindow());
					if (GetMainWindow() != null)
					{
						// The overlay is shown before the modal dialog opens and is hidden again
						// once it closes.
						GetMainWindow().TopMost = false;
						GetMainWindow().ShowOverlay();
						cleanupDialog.ShowDialog(GetMainWindow());
						switch (cleanupDialog.GetResult())
						{
						// This outcome opens the buy link again, then shows a renewal dialog owned
						// by this panel rather than by the host.
						case CleanupDialog.CleanupResult.LogActivity:
						{
							RenewalDialog renewalDialog = new RenewalDialog(GetMainWindow().Config.NeedsRenewal);
							Reviver.OpenReviverUrl(ReviverType.Hyperlink, GetMainWindow().Config.Buylink, false, false);
							renewalDialog.SetHost(GetMainWindow());
							renewalDialog.ShowDialog(this);
							GetMainWindow()?.HideOverlay();
							break;
						}
						default:
							GetMainWindow()?.HideOverlay();
							break;
						}
						GetMainWindow()?.HideOverlay();
					}
				}
				// After the cleanup path the method returns here, so only a positive count reaches
				// the error dialog.
				if (errorCount <= 0)
				{
					return;
				}
				if (GetMainWindow() != null)
				{
					GetMainWindow().ShowOverlay();
					ErrorDialog errorDialog = new ErrorDialog(errorCount, GetMainWindow().Config.NeedsRenewal, GetMainWindow());
					errorDialog.ShowDialog(GetMainWindow());
					// Breakdown, CleanDownload and GoToHub all lead to the renewal dialog.
					// OneTimes shows the scan results, and any other result only hides the
					// overlay.
					switch (errorDialog.GetResult())
					{
					case ErrorDialog.ErrorDialogResult.Breakdown:
					case ErrorDialog.ErrorDialogResult.CleanDownload:
					{
						RenewalDialog renewalDialog = new RenewalDialog(GetMainWindow().Config.NeedsRenewal);
						renewalDialog.SetHost(GetMainWindow());
						renewalDialog.ShowDialog(GetMainWindow());
						GetMainWindow()?.HideOverlay();
						break;
					}
					case ErrorDialog.ErrorDialogResult.GoToHub:
					{
						RenewalDialog renewalDialog = new RenewalDialog(GetMainWindow().Config.NeedsRenewal);
						renewalDialog.SetHost(GetMainWindow());
						renewalDialog.ShowDialog(GetMainWindow());
						GetMainWindow()?.HideOverlay();
						break;
					}
					case ErrorDialog.ErrorDialogResult.OneTimes:
						GetMainWindow().ShowScanResults(MainForm.BuildBadRegKeyTree(), GetMainWindow().RecycleBinScanner, GetMainWindow().TempScanner, GetMainWindow().InternetCacheScanner, GetMainWindow().LogScanner, GetMainWindow().MemoryDumpScanner, GetMainWindow().ThumbCacheScanner, GetMainWindow().SearchIndexScanner, GetMainWindow().ChromeCookieScanner, GetMainWindow().FirefoxCookieScanner, GetMainWindow().EdgeCookieScanner, true);
						GetMainWindow()?.HideOverlay();
						break;
					case ErrorDialog.ErrorDialogResult.Close:
						GetMainWindow()?.HideOverlay();
						break;
					default:
						GetMainWindow()?.HideOverlay();
						break;
					}
					GetMainWindow()?.HideOverlay();
				}
			}
			catch (Exception ex)
			{
				// Any exception in the unregistered flow hides the overlay, returns to the main
				// page and logs only the stack trace.
				if (GetMainWindow() != null)
				{
					GetMainWindow().HideOverlay();
					GetMainWindow().ShowMainPage(false);
				}
				Logger.WriteErrorLog(ex.StackTrace);
			}
		}
	}

	/// <summary>
	/// Returns true when the bad-key tree is null, when the data file was last written 7 or more
	/// whole days ago, or when anything throws. TimeSpan.Days truncates, so 6 days 23 hours gives 6
	/// and the result is false. A missing file reports a last-write time in 1601, so it also counts
	/// as outdated.
	/// </summary>
	private static bool IsScanOutdated()
	{
		try
		{
			if (MainForm.BuildBadRegKeyTree() != null)
			{
				FileInfo fileInfo = new FileInfo(Mutual.XmlRegistryErrorsDataPath);
				if ((DateTime.Now.Subtract(fileInfo.LastWriteTime).Days >= 7))
				{
					return true;
				}
				return false;
			}
			return true;
		}
		catch
		{
			return true;
		}
	}

	private void OnBuyLinkClicked(object sender, EventArgs e)
	{
		// Opens the host's context menu anchored on the link label.
		GetMainWindow().ContextMenu.Show(buyLinkLabel);
	}

	private void OnBannerClick(object sender, EventArgs e)
	{
		GetMainWindow().OpenHomeBanner();
	}

	public void AddLabel(KryptonLabel label)
	{
		base.Controls.Add(label);
		// Bringing the label to the front draws it above every control added before it.
		label.BringToFront();
	}

	private void OnPanelLoad(object sender, EventArgs e)
	{
		// Runs on Load, after both constructors have added their controls, so the extra labels are
		// in the collection being scaled.
		ScaleControls();
	}

	/// <summary>
	/// Multiplies each direct child's location and size by LabelSetup's ratios, truncating with int
	/// casts. At a ratio of 1.2, scanButton at (583,372) 278×56 becomes (699,446) 333×67. Controls
	/// inside lastScanPanel and registerPanel are not visited, and calling this again would scale
	/// values that are already scaled.
	/// </summary>
	private void ScaleControls()
	{
		LabelSetup labelSetup = new LabelSetup(base.Size, null);
		float relativeX = labelSetup.RelativeX;
		float relativeY = labelSetup.RelativeY;
		foreach (Control control in base.Controls)
		{
			// Children with these eleven names keep their bounds unscaled.
			if (control.Name == StringTable.Get(-1082044328) || control.Name == StringTable.Get(-1082044319) || control.Name == StringTable.Get(-1082044306) || control.Name == StringTable.Get(-1082044297) || control.Name == StringTable.Get(-1082044292) || control.Name == StringTable.Get(-1082044411) || control.Name == StringTable.Get(-1082044389) || control.Name == StringTable.Get(-1082044370) || control.Name == StringTable.Get(-1082044355) || control.Name == StringTable.Get(-1082043443) || control.Name == StringTable.Get(-1082043418))
			{
				continue;
			}
			control.Location = new Point((int)(relativeX * control.Location.X), (int)(relativeY * control.Location.Y));
			control.Size = new Size((int)(relativeX * control.Size.Width), (int)(relativeY * control.Size.Height));
		}
	}

	private void OnRegisterLinkClick(object sender, EventArgs e)
	{
		// Unlike most handlers here, this one checks for a missing host first.
		if (GetMainWindow() != null)
		{
			Reviver.OpenReviverUrl(ReviverType.Hyperlink, GetMainWindow().Config.Buylink, false, false);
		}
	}

	protected override void Dispose(bool disposing)
	{
		// The base call releases the child controls; this step handles only the components
		// container.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates the controls, sets their bounds in the 900×567 space that ScaleControls later
	/// stretches, wires events, and adds them with layout suspended until the end. The constructor
	/// overwrites many of the texts set here with StringResources values.
	/// </summary>
	private void InitializeComponent()
	{
		scanTitleLabel = new KryptonLabel();
		errorsCaptionLabel = new KryptonWrapLabel();
		errorCountLabel = new KryptonWrapLabel();
		errorsHintLabel = new KryptonWrapLabel();
		scanHintLabel = new KryptonWrapLabel();
		buyLinkLabel = new KryptonLinkLabel();
		editionLabel = new KryptonLabel();
		bannerPicture = new PictureBox();
		checkedPicture = new PictureBox();
		bulletPicture = new PictureBox();
		nextArrowPicture = new PictureBox();
		headerLabel = new Label();
		statusLabel = new Label();
		subtitleLabel = new Label();
		lastScanPanel = new ContentPanel();
		uncheckedPicture = new PictureBox();
		lastScanCaptionLabel = new KryptonWrapLabel();
		lastScanDateLabel = new KryptonLabel();
		registerPanel = new ContentPanel();
		registerLinkLabel = new KryptonWrapLabel();
		registerTextPanel = new SectionPanel();
		registerTitleLabel = new KryptonWrapLabel();
		registerTextLabel = new KryptonWrapLabel();
		scanButton = new CleanButton();
		fixButton = new AccentButton();
		((System.ComponentModel.ISupportInitialize)bannerPicture).BeginInit();
		((System.ComponentModel.ISupportInitialize)checkedPicture).BeginInit();
		((System.ComponentModel.ISupportInitialize)bulletPicture).BeginInit();
		((System.ComponentModel.ISupportInitialize)nextArrowPicture).BeginInit();
		lastScanPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)uncheckedPicture).BeginInit();
		registerPanel.SuspendLayout();
		registerTextPanel.SuspendLayout();
		SuspendLayout();
		scanTitleLabel.Location = new System.Drawing.Point(244, 87);
		scanTitleLabel.Name = StringTable.Get(-1082042429);
		scanTitleLabel.Size = new System.Drawing.Size(122, 32);
		scanTitleLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
		scanTitleLabel.StateCommon.ShortText.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 15f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		scanTitleLabel.TabIndex = 0;
		scanTitleLabel.Values.Text = StringResources.HomeScanTitle();
		errorsCaptionLabel.AutoEllipsis = true;
		errorsCaptionLabel.AutoSize = false;
		errorsCaptionLabel.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
		errorsCaptionLabel.ForeColor = System.Drawing.Color.Black;
		errorsCaptionLabel.Location = new System.Drawing.Point(281, 248);
		errorsCaptionLabel.Name = StringTable.Get(-1082059474);
		errorsCaptionLabel.Size = new System.Drawing.Size(125, 50);
		errorsCaptionLabel.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
		errorsCaptionLabel.StateCommon.TextColor = System.Drawing.Color.Black;
		errorsCaptionLabel.Text = StringTable.Get(-1082059582);
		errorsCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		errorCountLabel.AutoEllipsis = true;
		errorCountLabel.AutoSize = false;
		errorCountLabel.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 13f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
		errorCountLabel.ForeColor = System.Drawing.Color.FromArgb(245, 238, 49);
		errorCountLabel.Location = new System.Drawing.Point(406, 248);
		errorCountLabel.Name = StringTable.Get(-1082059561);
		errorCountLabel.Size = new System.Drawing.Size(130, 50);
		errorCountLabel.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 13f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
		errorCountLabel.StateCommon.TextColor = System.Drawing.Color.FromArgb(245, 238, 49);
		errorCountLabel.Text = StringTable.Get(-1082047803);
		errorCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		errorsHintLabel.AutoEllipsis = true;
		errorsHintLabel.AutoSize = false;
		errorsHintLabel.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
		errorsHintLabel.ForeColor = System.Drawing.Color.Black;
		errorsHintLabel.Location = new System.Drawing.Point(554, 248);
		errorsHintLabel.Name = StringTable.Get(-1082059537);
		errorsHintLabel.Size = new System.Drawing.Size(165, 50);
		errorsHintLabel.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
		errorsHintLabel.StateCommon.TextColor = System.Drawing.Color.Black;
		errorsHintLabel.Text = StringTable.Get(-1082059645);
		errorsHintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		scanHintLabel.AutoEllipsis = true;
		scanHintLabel.AutoSize = false;
		scanHintLabel.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 9.25f, System.Drawing.FontStyle.Bold);
		scanHintLabel.ForeColor = System.Drawing.Color.Black;
		scanHintLabel.Location = new System.Drawing.Point(264, 378);
		scanHintLabel.Name = StringTable.Get(-1082059623);
		scanHintLabel.Size = new System.Drawing.Size(310, 59);
		scanHintLabel.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 9.25f, System.Drawing.FontStyle.Bold);
		scanHintLabel.StateCommon.TextColor = System.Drawing.Color.Black;
		scanHintLabel.Text = StringTable.Get(-1082059603);
		scanHintLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		buyLinkLabel.Location = new System.Drawing.Point(830, 536);
		buyLinkLabel.Name = StringTable.Get(-1082043800);
		buyLinkLabel.OverrideFocus.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
		buyLinkLabel.OverrideNotVisited.ShortText.Color1 = System.Drawing.Color.White;
		buyLinkLabel.OverridePressed.ShortText.Color1 = System.Drawing.Color.White;
		buyLinkLabel.OverrideVisited.ShortText.Color1 = System.Drawing.Color.White;
		buyLinkLabel.Size = new System.Drawing.Size(36, 20);
		buyLinkLabel.StateCommon.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
		buyLinkLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.White;
		buyLinkLabel.StateCommon.ShortText.Color2 = System.Drawing.Color.White;
		buyLinkLabel.TabIndex = 106;
		buyLinkLabel.Values.Text = StringResources.HelpLinkText();
		buyLinkLabel.LinkClicked += OnBuyLinkClicked;
		editionLabel.Location = new System.Drawing.Point(278, 536);
		editionLabel.Name = StringTable.Get(-1082043857);
		editionLabel.Size = new System.Drawing.Size(67, 21);
		editionLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.White;
		editionLabel.StateCommon.ShortText.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
		editionLabel.TabIndex = 107;
		editionLabel.Values.Text = StringResources.ResourceText355();
		bannerPicture.BackColor = System.Drawing.Color.Transparent;
		bannerPicture.Location = new System.Drawing.Point(250, 447);
		bannerPicture.Name = StringTable.Get(-1082059649);
		bannerPicture.Size = new System.Drawing.Size(611, 64);
		bannerPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		bannerPicture.TabIndex = 108;
		bannerPicture.TabStop = false;
		bannerPicture.Click += OnBannerClick;
		checkedPicture.BackColor = System.Drawing.Color.Transparent;
		checkedPicture.Image = MediaResources.ErrorCountIcon();
		checkedPicture.Location = new System.Drawing.Point(258, 263);
		checkedPicture.Name = StringTable.Get(-1082043412);
		checkedPicture.Size = new System.Drawing.Size(22, 22);
		checkedPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		checkedPicture.TabIndex = 6;
		checkedPicture.TabStop = false;
		bulletPicture.BackColor = System.Drawing.Color.Transparent;
		bulletPicture.Image = MediaResources.ErrorHintBulletImage();
		bulletPicture.Location = new System.Drawing.Point(537, 267);
		bulletPicture.Name = StringTable.Get(-1082059758);
		bulletPicture.Size = new System.Drawing.Size(16, 12);
		bulletPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		bulletPicture.TabIndex = 122;
		bulletPicture.TabStop = false;
		nextArrowPicture.Image = MediaResources.HelpMenuIcon();
		nextArrowPicture.Location = new System.Drawing.Point(813, 538);
		nextArrowPicture.Name = StringTable.Get(-1082043805);
		nextArrowPicture.Size = new System.Drawing.Size(15, 15);
		nextArrowPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		nextArrowPicture.TabIndex = 0;
		nextArrowPicture.TabStop = false;
		headerLabel.BackColor = System.Drawing.Color.Transparent;
		headerLabel.Font = new System.Drawing.Font(StringTable.Get(-1082042934), 15f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
		headerLabel.ForeColor = System.Drawing.Color.Black;
		headerLabel.Location = new System.Drawing.Point(645, 25);
		headerLabel.Name = StringTable.Get(-1082042911);
		headerLabel.Size = new System.Drawing.Size(185, 32);
		headerLabel.TabIndex = 136;
		headerLabel.TabStop = true;
		headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		statusLabel.BackColor = System.Drawing.Color.Transparent;
		statusLabel.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 17.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
		statusLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
		statusLabel.Location = new System.Drawing.Point(249, 133);
		statusLabel.Name = StringTable.Get(-1082059752);
		statusLabel.Size = new System.Drawing.Size(611, 102);
		statusLabel.TabIndex = 150;
		statusLabel.Text = StringTable.Get(-1082047102);
		statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		subtitleLabel.BackColor = System.Drawing.Color.Transparent;
		subtitleLabel.Font = new System.Drawing.Font(StringTable.Get(-1082034130), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
		subtitleLabel.ForeColor = System.Drawing.Color.White;
		subtitleLabel.Location = new System.Drawing.Point(540, 60);
		subtitleLabel.Name = StringTable.Get(-1082043007);
		subtitleLabel.Size = new System.Drawing.Size(360, 17);
		subtitleLabel.TabIndex = 156;
		subtitleLabel.TabStop = true;
		subtitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		lastScanPanel.AutoSize = true;
		lastScanPanel.ColumnCount = 3;
		lastScanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		lastScanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		lastScanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		lastScanPanel.Controls.Add(uncheckedPicture, 0, 0);
		lastScanPanel.Controls.Add(lastScanCaptionLabel, 1, 0);
		lastScanPanel.Controls.Add(lastScanDateLabel, 2, 0);
		lastScanPanel.Location = new System.Drawing.Point(261, 307);
		lastScanPanel.Margin = new System.Windows.Forms.Padding(0);
		lastScanPanel.Name = StringTable.Get(-1082059726);
		lastScanPanel.RowCount = 1;
		lastScanPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		lastScanPanel.Size = new System.Drawing.Size(321, 24);
		lastScanPanel.TabIndex = 168;
		uncheckedPicture.BackColor = System.Drawing.Color.Transparent;
		uncheckedPicture.Image = MediaResources.LastScanIcon();
		uncheckedPicture.Location = new System.Drawing.Point(0, 3);
		uncheckedPicture.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
		uncheckedPicture.Name = StringTable.Get(-1082058792);
		uncheckedPicture.Size = new System.Drawing.Size(16, 16);
		uncheckedPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		uncheckedPicture.TabIndex = 119;
		uncheckedPicture.TabStop = false;
		lastScanCaptionLabel.AutoEllipsis = true;
		lastScanCaptionLabel.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		lastScanCaptionLabel.ForeColor = System.Drawing.Color.Black;
		lastScanCaptionLabel.Location = new System.Drawing.Point(16, 0);
		lastScanCaptionLabel.Margin = new System.Windows.Forms.Padding(0);
		lastScanCaptionLabel.Name = StringTable.Get(-1082058770);
		lastScanCaptionLabel.Size = new System.Drawing.Size(71, 20);
		lastScanCaptionLabel.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		lastScanCaptionLabel.StateCommon.TextColor = System.Drawing.Color.Black;
		lastScanCaptionLabel.Text = StringTable.Get(-1082058753);
		lastScanCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		lastScanDateLabel.Location = new System.Drawing.Point(87, 0);
		lastScanDateLabel.Margin = new System.Windows.Forms.Padding(0);
		lastScanDateLabel.Name = StringTable.Get(-1082058868);
		lastScanDateLabel.Size = new System.Drawing.Size(76, 24);
		lastScanDateLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(248, 153, 57);
		lastScanDateLabel.StateCommon.ShortText.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		lastScanDateLabel.TabIndex = 2;
		lastScanDateLabel.Values.Text = StringResources.LastScanDatePlaceholder();
		registerPanel.BackColor = System.Drawing.Color.FromArgb(255, 229, 153);
		registerPanel.ColumnCount = 1;
		registerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		registerPanel.Controls.Add(registerLinkLabel, 0, 2);
		registerPanel.Controls.Add(registerTextPanel, 0, 0);
		registerPanel.Location = new System.Drawing.Point(249, 133);
		registerPanel.Margin = new System.Windows.Forms.Padding(0);
		registerPanel.Name = StringTable.Get(-1082048379);
		registerPanel.RowCount = 3;
		registerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60f));
		registerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10f));
		registerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30f));
		registerPanel.Size = new System.Drawing.Size(611, 102);
		registerPanel.TabIndex = 162;
		registerLinkLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top);
		registerLinkLabel.AutoEllipsis = true;
		registerLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
		registerLinkLabel.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 13f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 238);
		registerLinkLabel.ForeColor = System.Drawing.Color.Black;
		registerLinkLabel.Location = new System.Drawing.Point(239, 71);
		registerLinkLabel.Margin = new System.Windows.Forms.Padding(0);
		registerLinkLabel.Name = StringTable.Get(-1082058848);
		registerLinkLabel.Size = new System.Drawing.Size(133, 25);
		registerLinkLabel.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 13f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 238);
		registerLinkLabel.StateCommon.TextColor = System.Drawing.Color.Black;
		registerLinkLabel.Text = StringTable.Get(-1082058828);
		registerLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		registerLinkLabel.Click += OnRegisterLinkClick;
		registerTextPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
		registerTextPanel.AutoSize = true;
		registerTextPanel.Controls.Add(registerTitleLabel);
		registerTextPanel.Controls.Add(registerTextLabel);
		registerTextPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
		registerTextPanel.Location = new System.Drawing.Point(20, 0);
		registerTextPanel.Margin = new System.Windows.Forms.Padding(0);
		registerTextPanel.Name = StringTable.Get(-1082048440);
		registerTextPanel.Size = new System.Drawing.Size(570, 61);
		registerTextPanel.TabIndex = 173;
		registerTitleLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		registerTitleLabel.AutoEllipsis = true;
		registerTitleLabel.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 17f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		registerTitleLabel.ForeColor = System.Drawing.Color.Black;
		registerTitleLabel.Location = new System.Drawing.Point(0, 0);
		registerTitleLabel.Margin = new System.Windows.Forms.Padding(0);
		registerTitleLabel.Name = StringTable.Get(-1082058933);
		registerTitleLabel.Size = new System.Drawing.Size(570, 31);
		registerTitleLabel.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 17f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		registerTitleLabel.StateCommon.TextColor = System.Drawing.Color.Black;
		registerTitleLabel.Text = StringTable.Get(-1082058909);
		registerTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		registerTextLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		registerTextLabel.AutoEllipsis = true;
		registerTextLabel.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		registerTextLabel.ForeColor = System.Drawing.Color.Black;
		registerTextLabel.Location = new System.Drawing.Point(0, 31);
		registerTextLabel.Margin = new System.Windows.Forms.Padding(0);
		registerTextLabel.Name = StringTable.Get(-1082058984);
		registerTextLabel.Size = new System.Drawing.Size(570, 25);
		registerTextLabel.StateCommon.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		registerTextLabel.StateCommon.TextColor = System.Drawing.Color.Black;
		registerTextLabel.Text = StringTable.Get(-1082058957);
		registerTextLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		scanButton.BackColor = System.Drawing.Color.Transparent;
		scanButton.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 13f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
		scanButton.BoldText = false;
		scanButton.Location = new System.Drawing.Point(583, 372);
		scanButton.Name = StringTable.Get(-1082059021);
		scanButton.RoundedFont = false;
		scanButton.Size = new System.Drawing.Size(278, 56);
		scanButton.TabIndex = 116;
		scanButton.TextColor = System.Drawing.Color.White;
		scanButton.Click += OnScanButtonClick;
		fixButton.BackColor = System.Drawing.Color.Transparent;
		fixButton.Font = new System.Drawing.Font(StringTable.Get(-1082033967), 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
		fixButton.BoldText = false;
		fixButton.Location = new System.Drawing.Point(722, 258);
		fixButton.Name = StringTable.Get(-1082059131);
		fixButton.RoundedFont = false;
		fixButton.Size = new System.Drawing.Size(135, 30);
		fixButton.TabIndex = 113;
		fixButton.TextColor = System.Drawing.Color.White;
		fixButton.Click += OnFixButtonClick;
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		base.BackColor = System.Drawing.Color.Transparent;
		base.BackgroundImage = MediaResources.HomePageBackground();
		base.Controls.Add(lastScanPanel);
		base.Controls.Add(registerPanel);
		base.Controls.Add(subtitleLabel);
		base.Controls.Add(statusLabel);
		base.Controls.Add(headerLabel);
		base.Controls.Add(nextArrowPicture);
		base.Controls.Add(bulletPicture);
		base.Controls.Add(scanButton);
		base.Controls.Add(fixButton);
		base.Controls.Add(bannerPicture);
		base.Controls.Add(editionLabel);
		base.Controls.Add(buyLinkLabel);
		base.Controls.Add(scanHintLabel);
		base.Controls.Add(errorsHintLabel);
		base.Controls.Add(checkedPicture);
		base.Controls.Add(errorCountLabel);
		base.Controls.Add(errorsCaptionLabel);
		base.Controls.Add(scanTitleLabel);
		base.DoubleBuffered = true;
		base.Name = StringTable.Get(-1082059119);
		base.Size = new System.Drawing.Size(900, 567);
		base.Load += OnPanelLoad;
		base.MouseClick += OnPanelMouseClick;
		base.MouseDown += OnPanelMouseDown;
		((System.ComponentModel.ISupportInitialize)bannerPicture).EndInit();
		((System.ComponentModel.ISupportInitialize)checkedPicture).EndInit();
		((System.ComponentModel.ISupportInitialize)bulletPicture).EndInit();
		((System.ComponentModel.ISupportInitialize)nextArrowPicture).EndInit();
		lastScanPanel.ResumeLayout(false);
		lastScanPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)uncheckedPicture).EndInit();
		registerPanel.ResumeLayout(false);
		registerPanel.PerformLayout();
		registerTextPanel.ResumeLayout(false);
		registerTextPanel.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}
}
