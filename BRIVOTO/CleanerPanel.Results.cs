/*
 * Fills and refreshes the cleaner panel's result view from saved, decrypted scan results, and
 * starts, stops and reacts to the background scan. RefreshResults reads the registry-errors and
 * file-errors files through Setup.Mutual.DecryptFile. The Read*Count helpers sum columns of row 0
 * into the shared totals (RegistryErrorCount, recycleBinTotal, tempTotal, systemTotal,
 * cookieTotal), which then drive the labels and the action button; when nothing loads,
 * RefreshResults falls through to BeginScan. Most branches split on LicenseState.IsLicensed(): the
 * unlicensed path works mainly with the cookie count, and the licensed path with every category.
 * BeginScan unhooks buttons, stops any running scan thread and clears saved results and counters
 * before starting a new background RunScan thread, while UpdateScanCounts and the Show*Total
 * methods refresh single rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALNEZO;
using Papirkurv;
using Setup;

public sealed partial class CleanerPanel : UserControl
{
	/// <summary>
	/// Wires six child controls, looked up by string key in Controls, to handlers on the current
	/// profile. Each call builds new delegates on GetCurrentProfile(), so calling it twice without
	/// UnhookActionButtons in between adds duplicate handlers. Any exception is swallowed, for
	/// example the NullReferenceException raised when a key is not found and the indexer returns
	/// null; handlers attached before the failing line stay attached.
	/// </summary>
	private void HookActionButtons()
	{
		try
		{
			Controls[StringTable.Get(-1082044328)].Click += new EventHandler(GetCurrentProfile().OnHomeClick);
			Controls[StringTable.Get(-1082044319)].Click += new EventHandler(GetCurrentProfile().OnScanClick);
			Controls[StringTable.Get(-1082044306)].Click += new EventHandler(GetCurrentProfile().OnDefragClick);
			Controls[StringTable.Get(-1082044297)].Click += new EventHandler(GetCurrentProfile().OnBackupClick);
			Controls[StringTable.Get(-1082044292)].Click += new EventHandler(GetCurrentProfile().OnSettingsClick);
			Controls[StringTable.Get(-1082044411)].Click += new EventHandler(GetCurrentProfile().OnRegisterClick);
			// Only the register control gets the hand cursor, and UnhookActionButtons sets it back
			// to Default.
			Controls[StringTable.Get(-1082044411)].Cursor = Cursors.Hand;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Mirror of HookActionButtons. Removal works because two delegates for the same target object
	/// and method compare equal, so handlers are detached only if GetCurrentProfile() returns the
	/// same profile object that was used when hooking. Exceptions are swallowed, so a missing
	/// control stops the removal partway through.
	/// </summary>
	private void UnhookActionButtons()
	{
		try
		{
			Controls[StringTable.Get(-1082044328)].Click -= new EventHandler(GetCurrentProfile().OnHomeClick);
			Controls[StringTable.Get(-1082044319)].Click -= new EventHandler(GetCurrentProfile().OnScanClick);
			Controls[StringTable.Get(-1082044306)].Click -= new EventHandler(GetCurrentProfile().OnDefragClick);
			Controls[StringTable.Get(-1082044297)].Click -= new EventHandler(GetCurrentProfile().OnBackupClick);
			Controls[StringTable.Get(-1082044292)].Click -= new EventHandler(GetCurrentProfile().OnSettingsClick);
			Controls[StringTable.Get(-1082044411)].Click -= new EventHandler(GetCurrentProfile().OnRegisterClick);
			Controls[StringTable.Get(-1082044411)].Cursor = Cursors.Default;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Passes title-bar presses straight to the profile without the busy check that ForwardMouseUp
	/// applies.
	/// </summary>
	private void ForwardMouseDown(object sender, MouseEventArgs e)
	{
		GetCurrentProfile().HandleTitleBarPress(e);
	}

	private void ForwardMouseUp(object sender, MouseEventArgs e)
	{
		// Mouse-up is ignored while a scan or section thread is alive, so the profile cannot act on
		// clicks in the middle of work.
		bool isBusy = (scanThread != null && scanThread.IsAlive) || (sectionThread != null && sectionThread.IsAlive);
		if (isBusy)
		{
			return;
		}
		GetCurrentProfile().HandleWindowButtons(e);
	}

	/// <summary>
	/// Rebuilds the results view from the saved result files; cancelRequested and accepted are only
	/// stored in fields here. registryLoaded and filesLoaded record whether each file decrypted and
	/// read. If neither did, or isSilentMode is set, the method ends by calling BeginScan instead
	/// of setting the title.
	/// </summary>
	internal void RefreshResults(bool cancelRequested, bool? accepted)
	{
		acceptedFlag = accepted;
		isCancelRequested = cancelRequested;
		bool registryLoaded = false;
		bool filesLoaded = false;
		bool licensed = LicenseState.IsLicensed();
		// Registry errors are read only on the licensed path. Their count comes from one named
		// column in row 0 of the first table.
		if (licensed)
		{
			bool registryFilesExist = File.Exists(Setup.Mutual.XmlRegistryErrorsDataPath) && File.Exists(Setup.Mutual.XmlRegistryErrorsPath);
			if (registryFilesExist)
			{
				// A missing table or row, a failed decrypt or a failed conversion all land in the
				// catch, which reports zero.
				try
				{
					DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlRegistryErrorsPath);
					scanTable = dataSet.Tables[0];
					RegistryErrorCount = Convert.ToInt32(scanTable.Rows[0][StringTable.Get(-1082053125)]);
					detailLabel.Text = FormatItemCount(RegistryErrorCount);
					registryLoaded = true;
				}
				catch
				{
					RegistryErrorCount = 0;
					detailLabel.Text = StringTable.Get(-1082037328);
				}
			}
			else
			{
				RegistryErrorCount = 0;
				// With no saved registry files, the label shows a formatted zero only when the
				// profile's primary flag is set; otherwise it shows the string ClearResultLabels
				// calls emptyText.
				detailLabel.Text = (GetCurrentProfile().HasPrimaryLicenseFlag() ? FormatItemCount(RegistryErrorCount) : StringTable.Get(-1082048259));
			}
		}
		// Both file-errors files must exist. The count helpers read XmlFileErrorsPath, while a
		// failure to decrypt XmlFileErrorsDataPath is what sends each branch below to its catch.
		bool errorFilesExist = File.Exists(Setup.Mutual.XmlFileErrorsPath) && File.Exists(Setup.Mutual.XmlFileErrorsDataPath);
		if (errorFilesExist)
		{
			bool notLicensed = !LicenseState.IsLicensed();
			if (notLicensed)
			{
				// Unlicensed: only the cookie count is read and shown. cookieTotal keeps that
				// count if the data file decrypts, and the catch zeroes it if not.
				int cookieCount = ReadCookieCount();
				cookieCountLabel.Text = FormatItemCount(cookieCount);
				try
				{
					DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlFileErrorsDataPath);
					cookieTotal = cookieCount;
					filesLoaded = true;
				}
				catch
				{
					recycleBinTotal = 0;
					tempTotal = 0;
					systemTotal = 0;
					cookieTotal = 0;
					// The chained assignment gives all seven result labels the same emptyText
					// string.
					cookieCountLabel.Text = (recycleBinCountLabel.Text = (footerLabel.Text = (groupLabel.Text = (recycleBinSizeLabel.Text = (hintLabel.Text = (subHintLabel.Text = StringTable.Get(-1082048259)))))));
				}
			}
			bool licensedForFiles = LicenseState.IsLicensed();
			// Licensed: all four file categories are read. Each helper decrypts XmlFileErrorsPath
			// again, so this branch decrypts that file four times and the data file once.
			if (licensedForFiles)
			{
				int firstCount = ReadRecycleBinCount();
				int secondCount = ReadTempCount();
				int thirdCount = ReadSystemCount();
				int fourthCount = ReadCookieCount();
				recycleBinCountLabel.Text = FormatItemCount(firstCount);
				groupLabel.Text = FormatItemCount(secondCount);
				footerLabel.Text = FormatItemCount(thirdCount);
				cookieCountLabel.Text = FormatItemCount(fourthCount);
				try
				{
					DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlFileErrorsDataPath);
					string sizeOne = StringTable.Get(-1082037328);
					string sizeTwo = StringTable.Get(-1082037328);
					string sizeThree = StringTable.Get(-1082037328);
					// The three size texts start as the same table string and are replaced only
					// when the data file has at least one table.
					if (dataSet.Tables.Count != 0)
					{
						LicenseState.ReadSizeTexts(dataSet.Tables[0], out sizeOne, out sizeTwo, out sizeThree);
					}
					recycleBinSizeLabel.Text = sizeOne;
					hintLabel.Text = sizeTwo;
					subHintLabel.Text = sizeThree;
					// Totals are copied from the locals only after the size read succeeds. On
					// failure the catch zeroes the totals and overwrites the count labels set
					// above.
					recycleBinTotal = firstCount;
					tempTotal = secondCount;
					systemTotal = thirdCount;
					cookieTotal = fourthCount;
					filesLoaded = true;
				}
				catch
				{
					recycleBinTotal = 0;
					tempTotal = 0;
					systemTotal = 0;
					cookieTotal = 0;
					cookieCountLabel.Text = (recycleBinCountLabel.Text = (footerLabel.Text = (groupLabel.Text = (recycleBinSizeLabel.Text = (hintLabel.Text = (subHintLabel.Text = StringTable.Get(-1082048259)))))));
				}
			}
		}
		else
		{
			// With no file-errors files, each label shows one table string when its profile flag
			// is set and the emptyText string otherwise; a category's count and size labels share
			// one flag.
			bool showCookiesOnly = !LicenseState.IsLicensed();
			if (showCookiesOnly)
			{
				cookieCountLabel.Text = (GetCurrentProfile().HasRenewalFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
			}
			else
			{
				recycleBinCountLabel.Text = (GetCurrentProfile().HasExpiredFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
				groupLabel.Text = (GetCurrentProfile().HasTrialFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
				footerLabel.Text = (GetCurrentProfile().HasPremiumFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
				cookieCountLabel.Text = (GetCurrentProfile().HasRenewalFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
				recycleBinSizeLabel.Text = (GetCurrentProfile().HasExpiredFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
				hintLabel.Text = (GetCurrentProfile().HasTrialFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
				subHintLabel.Text = (GetCurrentProfile().HasPremiumFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
			}
		}
		// Reached when neither file loaded. The counters are forced to zero so the total below is
		// zero, and each label shows a formatted zero or the emptyText string depending on its
		// profile flag.
		bool nothingLoaded = !registryLoaded && !filesLoaded;
		if (nothingLoaded)
		{
			bool cookiesOnly = !LicenseState.IsLicensed();
			if (cookiesOnly)
			{
				cookieTotal = 0;
				cookieCountLabel.Text = (GetCurrentProfile().HasRenewalFlag() ? FormatItemCount(cookieTotal) : StringTable.Get(-1082048259));
			}
			else
			{
				RegistryErrorCount = 0;
				recycleBinTotal = 0;
				tempTotal = 0;
				systemTotal = 0;
				cookieTotal = 0;
				detailLabel.Text = (GetCurrentProfile().HasPrimaryLicenseFlag() ? FormatItemCount(RegistryErrorCount) : StringTable.Get(-1082048259));
				recycleBinCountLabel.Text = (GetCurrentProfile().HasExpiredFlag() ? FormatItemCount(recycleBinTotal) : StringTable.Get(-1082048259));
				groupLabel.Text = (GetCurrentProfile().HasTrialFlag() ? FormatItemCount(tempTotal) : StringTable.Get(-1082048259));
				footerLabel.Text = (GetCurrentProfile().HasPremiumFlag() ? FormatItemCount(systemTotal) : StringTable.Get(-1082048259));
				cookieCountLabel.Text = (GetCurrentProfile().HasRenewalFlag() ? FormatItemCount(cookieTotal) : StringTable.Get(-1082048259));
				recycleBinSizeLabel.Text = (GetCurrentProfile().HasExpiredFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
				hintLabel.Text = (GetCurrentProfile().HasTrialFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
				subHintLabel.Text = (GetCurrentProfile().HasPremiumFlag() ? StringTable.Get(-1082037328) : StringTable.Get(-1082048259));
			}
		}
		// Example: registry 12, recycle bin 3, temp 40, system 7 and cookies 5 give 67 on the
		// licensed path, while the unlicensed path replaces this with cookieTotal, 5.
		int total = RegistryErrorCount + recycleBinTotal + tempTotal + systemTotal + cookieTotal;
		string totalText = FormatItemCount(total);
		bool unlicensedView = !LicenseState.IsLicensed();
		// Unlicensed, the action button stays enabled even at a zero count; licensed, it is
		// enabled only for a nonzero total.
		if (unlicensedView)
		{
			noticeLabel.Text = StringResources.UnlicensedResultNotice();
			total = cookieTotal;
			totalText = FormatItemCount(total);
			normalLabel.Text = string.Format(StringTable.Get(-1082047858), totalText);
			actionButton.Enabled = true;
		}
		else
		{
			noticeLabel.Text = string.Format(StringTable.Get(-1082043264), StringResources.ResultNoticeCaption(), string.Format(StringResources.ResultCountFormat(), totalText));
			normalLabel.Visible = false;
			actionButton.Enabled = (total != 0);
		}
		detailLabel.Visible = true;
		hintLabel.Visible = (groupLabel.Visible = true);
		subHintLabel.Visible = (footerLabel.Visible = true);
		recycleBinSizeLabel.Visible = (recycleBinCountLabel.Visible = true);
		cookieCountLabel.Visible = true;
		contentPanel.Visible = true;
		noticeLabel.Visible = LicenseState.IsLicensed();
		// Starting a scan here returns before SetTitle and HideResultPanels. isSilentMode is
		// cleared first, so a set silent flag triggers only one scan.
		if ((!registryLoaded && !filesLoaded) || isSilentMode)
		{
			isSilentMode = false;
			BeginScan();
			return;
		}
		SetTitle(false);
		bool hidePanels = LicenseState.IsLicensed();
		if (hidePanels)
		{
			HideResultPanels();
		}
	}

	/// <summary>
	/// Hides six sections and the details label unconditionally, then ties panelOne, both
	/// separators and the notice label to the licence state; a chained assignment and two locals
	/// carry the same bool to all four.
	/// </summary>
	public void HideResultPanels()
	{
		cookieSection.Visible = false;
		itemRowThree.Visible = false;
		detailsPanel.Visible = false;
		footerPanel.Visible = false;
		buttonPanel.Visible = false;
		helpGroup.Visible = false;
		detailsLabel.Visible = false;
		KryptonWrapLabel notice = noticeLabel;
		SectionPanel separator = middleSeparator;
		bool shown;
		bottomSeparator.Visible = (shown = panelOne.Visible = LicenseState.IsLicensed());
		separator.Visible = shown;
		notice.Visible = shown;
	}

	/// <summary>
	/// Each Read*Count reopens and decrypts the file-errors result, reads one or more
	/// columns of row 0, and stores the sum in its backing field as a side effect. Any read or
	/// conversion failure returns 0 but leaves the field holding the last value assigned, which may
	/// be a partial sum.
	/// </summary>
	private int ReadRecycleBinCount()
	{
		int result;
		try
		{
			using (DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlFileErrorsPath))
			{
				// cleanTable is shared by all four helpers, so each call replaces the table left
				// by the previous one.
				cleanTable = dataSet.Tables[0];
			}
			recycleBinTotal = Convert.ToInt32(cleanTable.Rows[0][StringTable.Get(-1082053898)]);
			result = recycleBinTotal;
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	private int ReadTempCount()
	{
		int result;
		try
		{
			using (DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlFileErrorsPath))
			{
				cleanTable = dataSet.Tables[0];
			}
			// The temp count is the sum of two columns; for example, 30 and 10 give 40.
			tempTotal = Convert.ToInt32(cleanTable.Rows[0][StringTable.Get(-1082054015)]);
			tempTotal += Convert.ToInt32(cleanTable.Rows[0][StringTable.Get(-1082053994)]);
			result = tempTotal;
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	private int ReadSystemCount()
	{
		int result;
		try
		{
			using (DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlFileErrorsPath))
			{
				cleanTable = dataSet.Tables[0];
			}
			// Cache count adds four columns. If a later column fails, systemTotal keeps the partial
			// sum although 0 is returned.
			systemTotal = Convert.ToInt32(cleanTable.Rows[0][StringTable.Get(-1082053974)]);
			systemTotal += Convert.ToInt32(cleanTable.Rows[0][StringTable.Get(-1082053959)]);
			systemTotal += Convert.ToInt32(cleanTable.Rows[0][StringTable.Get(-1082054068)]);
			systemTotal += Convert.ToInt32(cleanTable.Rows[0][StringTable.Get(-1082054051)]);
			result = systemTotal;
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	private int ReadCookieCount()
	{
		int result;
		try
		{
			using (DataSet dataSet = Setup.Mutual.DecryptFile(Setup.Mutual.XmlFileErrorsPath))
			{
				cleanTable = dataSet.Tables[0];
			}
			// The cookie count sums three columns. ShowCookieTotal, OnCleanupClick and
			// RunRepairDialog also call this helper, so each of them decrypts the file again and
			// overwrites cookieTotal.
			cookieTotal = Convert.ToInt32(cleanTable.Rows[0][StringTable.Get(-1082054030)]);
			cookieTotal += Convert.ToInt32(cleanTable.Rows[0][StringTable.Get(-1082054137)]);
			cookieTotal += Convert.ToInt32(cleanTable.Rows[0][StringTable.Get(-1082054119)]);
			result = cookieTotal;
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Recomputes one category's total from its scanner counts, then queues the matching row update
	/// on the UI thread with BeginInvoke, so it can be called from another thread. BeginInvoke
	/// needs a window handle, so the row update is skipped until the handle exists, but the total
	/// field is still set. Any kind not listed throws ArgumentOutOfRangeException.
	/// </summary>
	private void UpdateScanCounts(BrowserKind kind)
	{
		switch (kind)
		{
			case BrowserKind.System:
			{
				RegistryErrorCount = InvalidRegKeys.Problems;
				bool hasHandle = IsHandleCreated;
				if (hasHandle)
				{
					BeginInvoke(new SystemCountCallback(UpdateRegistryRow));
				}
				break;
			}
			case BrowserKind.Temporary:
			{
				tempTotal = ieTempFileScanner.Count + sysTempScanner.Count;
				bool hasHandle = IsHandleCreated;
				if (hasHandle)
				{
					BeginInvoke(new TemporaryCountCallback(UpdateTempRow));
				}
				break;
			}
			case BrowserKind.Caches:
			{
				// The caches total adds four scanner counts; for example, logs 2, dumps 1,
				// thumbnails 10 and search index 0 give 13.
				systemTotal = sysLogScanner.Count + memoryDumpScanner.Count + thumbCacheScanner.Count + searchIndexScanner.Count;
				bool hasHandle = IsHandleCreated;
				if (hasHandle)
				{
					BeginInvoke(new CachesCountCallback(UpdateSystemRow));
				}
				break;
			}
			case BrowserKind.Blue:
			{
				// The recycle bin scanner may be null; in that case the previous recycleBinTotal is
				// kept and the label is still refreshed.
				bool hasScanner = recycleBinScanner != null;
				if (hasScanner)
				{
					recycleBinTotal = recycleBinScanner.Count;
				}
				bool hasHandle = IsHandleCreated;
				if (hasHandle)
				{
					BeginInvoke(new BlueCountCallback(UpdateRecycleBinRow));
				}
				break;
			}
			case BrowserKind.Cookies:
			{
				cookieTotal = chromeCookieScanner.Count + firefoxCookieScanner.Count + edgeCookieScanner.Count;
				bool hasHandle = IsHandleCreated;
				if (hasHandle)
				{
					BeginInvoke(new CookiesCountCallback(UpdateCookieRow));
				}
				break;
			}
			default:
			{
				throw new ArgumentOutOfRangeException(StringTable.Get(-1082053206));
			}
		}
	}

	/// <summary>
	/// Makes every count and size label visible, then reads the cookie count afresh from the saved
	/// file rather than from cookieTotal or the live scanners. Refresh repaints the labels at once
	/// instead of waiting for the message loop.
	/// </summary>
	private void ShowCookieTotal(bool value)
	{
		amountLabelOne.Visible = (detailLabel.Visible = true);
		amountLabelTwo.Visible = (hintLabel.Visible = (groupLabel.Visible = true));
		amountLabelThree.Visible = (subHintLabel.Visible = (footerLabel.Visible = true));
		totalLabel.Visible = (recycleBinSizeLabel.Visible = (recycleBinCountLabel.Visible = true));
		sizeLabelTwo.Visible = (cookieCountLabel.Visible = true);
		int count = ReadCookieCount();
		cookieCountLabel.Text = FormatItemCount(count);
		cookieCountLabel.Refresh();
		countLabel.Refresh();
	}

	/// <summary>
	/// Shows recycleBinShown, a field separate from recycleBinTotal. The size text becomes a fixed
	/// table string only when the count is zero or negative; a positive count leaves whatever size
	/// text was already there.
	/// </summary>
	private void ShowRecycleBinTotal(bool value)
	{
		amountLabelOne.Visible = (detailLabel.Visible = true);
		amountLabelTwo.Visible = (hintLabel.Visible = (groupLabel.Visible = true));
		amountLabelThree.Visible = (subHintLabel.Visible = (footerLabel.Visible = true));
		totalLabel.Visible = (recycleBinSizeLabel.Visible = (recycleBinCountLabel.Visible = true));
		sizeLabelTwo.Visible = (cookieCountLabel.Visible = true);
		recycleBinCountLabel.Text = FormatItemCount(recycleBinShown);
		if (recycleBinShown <= 0)
		{
			recycleBinSizeLabel.Text = StringTable.Get(-1082037328);
		}
		recycleBinCountLabel.Refresh();
		recycleBinSizeLabel.Refresh();
		countLabel.Refresh();
	}

	/// <summary>
	/// Shows the value ComputeRetainedCount returns for RegistryErrorCount and the registry
	/// category, rather than the raw count.
	/// </summary>
	private void ShowRegistryErrorTotal(bool value)
	{
		amountLabelOne.Visible = (detailLabel.Visible = true);
		amountLabelTwo.Visible = (hintLabel.Visible = (groupLabel.Visible = true));
		amountLabelThree.Visible = (subHintLabel.Visible = (footerLabel.Visible = true));
		totalLabel.Visible = (recycleBinSizeLabel.Visible = (recycleBinCountLabel.Visible = true));
		sizeLabelTwo.Visible = (cookieCountLabel.Visible = true);
		int retained = ComputeRetainedCount(RegistryErrorCount, CategoryKind.Registry);
		detailLabel.Text = FormatItemCount(retained);
		detailLabel.Refresh();
		countLabel.Refresh();
	}

	/// <summary>
	/// Same pattern as ShowRecycleBinTotal, for tempShown with groupLabel as the count and
	/// hintLabel as the size text.
	/// </summary>
	private void ShowTempTotal(bool value)
	{
		amountLabelOne.Visible = (detailLabel.Visible = true);
		amountLabelTwo.Visible = (hintLabel.Visible = (groupLabel.Visible = true));
		amountLabelThree.Visible = (subHintLabel.Visible = (footerLabel.Visible = true));
		totalLabel.Visible = (recycleBinSizeLabel.Visible = (recycleBinCountLabel.Visible = true));
		sizeLabelTwo.Visible = (cookieCountLabel.Visible = true);
		groupLabel.Text = FormatItemCount(tempShown);
		if (tempShown <= 0)
		{
			hintLabel.Text = StringTable.Get(-1082037328);
		}
		hintLabel.Refresh();
		groupLabel.Refresh();
		countLabel.Refresh();
	}

	/// <summary>
	/// Same pattern again, for systemShown with footerLabel as the count and subHintLabel as the
	/// size text.
	/// </summary>
	private void ShowSystemTotal(bool value)
	{
		amountLabelOne.Visible = (detailLabel.Visible = true);
		amountLabelTwo.Visible = (hintLabel.Visible = (groupLabel.Visible = true));
		amountLabelThree.Visible = (subHintLabel.Visible = (footerLabel.Visible = true));
		totalLabel.Visible = (recycleBinSizeLabel.Visible = (recycleBinCountLabel.Visible = true));
		sizeLabelTwo.Visible = (cookieCountLabel.Visible = true);
		footerLabel.Text = FormatItemCount(systemShown);
		if (systemShown <= 0)
		{
			subHintLabel.Text = StringTable.Get(-1082037328);
		}
		subHintLabel.Refresh();
		footerLabel.Refresh();
		countLabel.Refresh();
	}

	/// <summary>
	/// Steps run in order: isCanceled cleared, fresh collections, counters, profile progress, then
	/// labels. ClearResultLabels zeroes the five totals last, so they end at zero.
	/// </summary>
	private void ResetState()
	{
		isCanceled = false;
		CreateCollections();
		ResetCounters();
		GetCurrentProfile().ResetProgress();
		ClearResultLabels();
	}

	/// <summary>
	/// Replaces the registry result holders with new instances; UpdateScanCounts later reads
	/// InvalidRegKeys.Problems from the new one.
	/// </summary>
	private void CreateCollections()
	{
		InvalidRegKeys = new BadRegKeyArray();
		registryTree = new DrvoUzor();
	}

	/// <summary>
	/// Zeroes the totals, the progress bar and the action button state, sets every result label to
	/// one emptyText string and shows them, then hides the content panel and notices. Unlicensed,
	/// the clear link gets a bold 10.25-point font and the repair text, and its panel is shown.
	/// Licensed, the same six sections that HideResultPanels hides are hidden.
	/// </summary>
	private void ClearResultLabels()
	{
		RegistryErrorCount = (recycleBinTotal = (tempTotal = (systemTotal = (cookieTotal = 0))));
		progressBar.Value = 0;
		actionButton.Text = StringResources.ActionButtonInitialText();
		actionButton.Enabled = true;
		string emptyText;
		cookieCountLabel.Text = (countLabel.Text = emptyText = StringTable.Get(-1082048259));
		groupLabel.Text = (detailLabel.Text = (footerLabel.Text = (hintLabel.Text = (subHintLabel.Text = (recycleBinCountLabel.Text = (recycleBinSizeLabel.Text = emptyText))))));
		hintLabel.Visible = (cookieCountLabel.Visible = true);
		recycleBinSizeLabel.Visible = (recycleBinCountLabel.Visible = (footerLabel.Visible = (groupLabel.Visible = (detailLabel.Visible = true))));
		subHintLabel.Visible = true;
		if (!LicenseState.IsLicensed())
		{
			clearLink.Font = new Font(StringTable.Get(-1082034130), 10.25f, FontStyle.Bold);
			clearLink.Text = StringResources.RepairLinkText();
			clearPanel.Visible = true;
		}
		if (LicenseState.IsLicensed())
		{
			cookieSection.Visible = false;
			itemRowThree.Visible = false;
			detailsPanel.Visible = false;
			footerPanel.Visible = false;
			buttonPanel.Visible = false;
			helpGroup.Visible = false;
		}
		bool licensed = LicenseState.IsLicensed();
		panelOne.Visible = licensed;
		bottomSeparator.Visible = licensed;
		middleSeparator.Visible = licensed;
		contentPanel.Visible = false;
		noticeLabel.Visible = false;
		footerNoteLabel.Visible = false;
	}

	/// <summary>
	/// Sets isCanceled to true before RestartScan; ResetState sets it back to false.
	/// </summary>
	private void StartScanning()
	{
		isCanceled = true;
		RestartScan();
	}

	/// <summary>
	/// Runs a licensed block and then an unlicensed block, each guarded by its own IsLicensed call,
	/// so only one runs unless the licence state changes in between. In both blocks a live scan or
	/// section thread turns the click into a stop, with the button disabled while the blocking stop
	/// runs.
	/// </summary>
	private void OnCleanupClick(object sender, EventArgs e)
	{
		bool licensed = LicenseState.IsLicensed();
		if (licensed)
		{
			bool isBusy = (scanThread != null && scanThread.IsAlive) || (sectionThread != null && sectionThread.IsAlive);
			if (isBusy)
			{
				actionButton.Enabled = false;
				StopScanThread();
				StopSectionThread();
				actionButton.Enabled = true;
			}
			else
			{
				bool hasProfile = GetCurrentProfile() != null;
				if (hasProfile)
				{
					GetCurrentProfile().TopMost = false;
				}
				bool showBuyPage = !LicenseState.IsLicensed() && !string.IsNullOrEmpty(GetCurrentProfile().Config.Buylink);
				if (showBuyPage)
				{
					Setup.Reviver.OpenReviverUrl(Setup.ReviverType.Free, GetCurrentProfile().Config.Buylink, false, false);
				}
				RunStartupCheck();
			}
		}
		bool unlicensed = !LicenseState.IsLicensed();
		if (unlicensed)
		{
			bool workerRunning = (scanThread != null && scanThread.IsAlive) || (sectionThread != null && sectionThread.IsAlive);
			if (workerRunning)
			{
				actionButton.Enabled = false;
				StopScanThread();
				StopSectionThread();
				actionButton.Enabled = true;
			}
			else
			{
				try
				{
					// errorCount comes from ReadCookieCount only when either results file exists.
					// With neither file it stays 0 and the zero-count dialog branch runs.
					int errorCount = 0;
					bool resultsExist = File.Exists(Setup.Mutual.XmlRegistryErrorsPath) || File.Exists(Setup.Mutual.XmlFileErrorsPath);
					if (resultsExist)
					{
						errorCount = ReadCookieCount();
					}
					GetCurrentProfile().ShowOverlay();
					bool noErrors = errorCount <= 0;
					if (noErrors)
					{
						// The noErrors and hasErrors branches take the same steps with the same
						// count, and exactly one of them runs because their tests are
						// complementary.
						CleanupDialog dialog = new CleanupDialog(errorCount, false, GetCurrentProfile());
						bool hasProfile = GetCurrentProfile() != null;
						if (hasProfile)
						{
							GetCurrentProfile().TopMost = false;
						}
						bool showBuyPage = !LicenseState.IsLicensed() && !string.IsNullOrEmpty(GetCurrentProfile().Config.Buylink);
						if (showBuyPage)
						{
							Setup.Reviver.OpenReviverUrl(Setup.ReviverType.Free, GetCurrentProfile().Config.Buylink, false, false);
						}
						dialog.ShowDialog(GetCurrentProfile());
						CleanupDialog.CleanupResult result = dialog.GetResult();
						if (result == CleanupDialog.CleanupResult.Update)
						{
							RenewalDialog renewal = new RenewalDialog(GetCurrentProfile().Config.NeedsRenewal);
							renewal.SetHost(GetCurrentProfile());
							renewal.ShowDialog(this);
							// HideOverlay can run twice on the Update path, once here and again
							// after the branch, so it must tolerate repeated calls.
							GetCurrentProfile().HideOverlay();
						}
					}
					bool hasErrors = errorCount > 0;
					if (hasErrors)
					{
						CleanupDialog dialog = new CleanupDialog(errorCount, false, GetCurrentProfile());
						bool hasProfile = GetCurrentProfile() != null;
						if (hasProfile)
						{
							GetCurrentProfile().TopMost = false;
						}
						bool showBuyPage = !LicenseState.IsLicensed() && !string.IsNullOrEmpty(GetCurrentProfile().Config.Buylink);
						if (showBuyPage)
						{
							Setup.Reviver.OpenReviverUrl(Setup.ReviverType.Free, GetCurrentProfile().Config.Buylink, false, false);
						}
						dialog.ShowDialog(GetCurrentProfile());
						CleanupDialog.CleanupResult result = dialog.GetResult();
						if (result == CleanupDialog.CleanupResult.Update)
						{
							RenewalDialog renewal = new RenewalDialog(GetCurrentProfile().Config.NeedsRenewal);
							renewal.SetHost(GetCurrentProfile());
							renewal.ShowDialog(this);
							GetCurrentProfile().HideOverlay();
						}
					}
					GetCurrentProfile().HideOverlay();
				}
				catch (Exception ex)
				{
					// On failure the overlay is hidden and the busy state cleared, so neither
					// stays set after the error; only the stack trace is logged.
					GetCurrentProfile().HideOverlay();
					GetCurrentProfile().SetBusyState(false);
					Setup.Logger.WriteErrorLog(ex.StackTrace);
				}
			}
		}
	}

	/// <summary>
	/// Runs the same dialog flow as the unlicensed part of OnCleanupClick, with three differences:
	/// a live worker makes the click return without doing anything, there is no licence check, and
	/// the buy link is never opened.
	/// </summary>
	private void RunRepairDialog(object sender, EventArgs e)
	{
		bool isBusy = (scanThread != null && scanThread.IsAlive) || (sectionThread != null && sectionThread.IsAlive);
		if (isBusy)
		{
			return;
		}
		try
		{
			int errorCount = 0;
			bool resultsExist = File.Exists(Setup.Mutual.XmlRegistryErrorsPath) || File.Exists(Setup.Mutual.XmlFileErrorsPath);
			if (resultsExist)
			{
				errorCount = ReadCookieCount();
			}
			GetCurrentProfile().ShowOverlay();
			bool noErrors = errorCount <= 0;
			if (noErrors)
			{
				CleanupDialog dialog = new CleanupDialog(errorCount, false, GetCurrentProfile());
				bool hasProfile = GetCurrentProfile() != null;
				if (hasProfile)
				{
					GetCurrentProfile().TopMost = false;
				}
				dialog.ShowDialog(GetCurrentProfile());
				CleanupDialog.CleanupResult result = dialog.GetResult();
				if (result == CleanupDialog.CleanupResult.Update)
				{
					RenewalDialog renewal = new RenewalDialog(GetCurrentProfile().Config.NeedsRenewal);
					renewal.SetHost(GetCurrentProfile());
					renewal.ShowDialog(this);
					GetCurrentProfile().HideOverlay();
				}
			}
			if (errorCount > 0)
			{
				CleanupDialog dialog = new CleanupDialog(errorCount, false, GetCurrentProfile());
				bool hasProfile = GetCurrentProfile() != null;
				if (hasProfile)
				{
					GetCurrentProfile().TopMost = false;
				}
				dialog.ShowDialog(GetCurrentProfile());
				CleanupDialog.CleanupResult result = dialog.GetResult();
				if (result == CleanupDialog.CleanupResult.Update)
				{
					RenewalDialog renewal = new RenewalDialog(GetCurrentProfile().Config.NeedsRenewal);
					renewal.SetHost(GetCurrentProfile());
					renewal.ShowDialog(this);
					GetCurrentProfile().HideOverlay();
				}
			}
			GetCurrentProfile().HideOverlay();
		}
		catch (Exception ex)
		{
			GetCurrentProfile().HideOverlay();
			GetCurrentProfile().SetBusyState(false);
			Setup.Logger.WriteErrorLog(ex.StackTrace);
		}
	}

	/// <summary>
	/// Order matters: buttons and link are unhooked before the saved results are cleared and
	/// counters reset, so a click during the reset cannot read half-cleared state. Any previous
	/// scan thread is stopped before that reset and before the field is replaced, so it cannot
	/// write into the fresh state and only one scan thread is tracked at a time.
	/// </summary>
	public void BeginScan()
	{
		// A Testiranje record is made through Setup.Mutual before anything is reset, and its
		// result is kept in cleanedItems.
		cleanedItems = Setup.Mutual.UbaciZapisOciscenihStavaka(Setup.Mutual.TipOcisceneStavke.Testiranje);
		UnhookActionButtons();
		UnsubscribeLinkClick();
		StopScanThread();
		ClearErrorRecords();
		ResetState();
		RefreshChildControls();
		// The new thread is a background thread, so it does not keep the process alive on exit.
		// Start is called with no argument, so RunScan receives null.
		scanThread = new Thread(new ParameterizedThreadStart(this.RunScan))
		{
			IsBackground = true
		};
		scanThread.Start();
	}

	private void ClearErrorRecords()
	{
		// Registry results are cleared and saved first, then file results, before the counters and
		// labels are reset.
		Setup.Mutual.ClearAndSaveAsNoRegistryErrors();
		Setup.Mutual.ClearAndSaveAsNoFileErrors();
	}

	/// <summary>
	/// Aborts the scan thread and waits for it to end, sleeping 50 ms and pumping messages with
	/// Application.DoEvents on each pass so the UI keeps painting. OnCleanupClick is detached from
	/// the action button for the wait, so a pumped click cannot re-enter. The field is not cleared,
	/// so later IsAlive checks see a finished thread.
	/// </summary>
	private void StopScanThread()
	{
		bool noThread = scanThread == null;
		if (!noThread)
		{
			actionButton.Click -= new EventHandler(OnCleanupClick);
			// Thread.Abort raises ThreadAbortException in the target thread but does not wait for
			// it to finish, which is why the loop follows.
			scanThread.Abort();
			while (true)
			{
				bool isAlive = scanThread.IsAlive;
				if (!isAlive)
				{
					break;
				}
				Thread.Sleep(50);
				Application.DoEvents();
			}
			actionButton.Click += new EventHandler(OnCleanupClick);
		}
	}

	/// <summary>
	/// Same abort-and-pump wait as StopScanThread, applied to the section thread; the handler is
	/// detached and reattached for the same re-entrancy reason.
	/// </summary>
	private void StopSectionThread()
	{
		bool noThread = sectionThread == null;
		if (!noThread)
		{
			actionButton.Click -= new EventHandler(OnCleanupClick);
			sectionThread.Abort();
			while (true)
			{
				bool isAlive = sectionThread.IsAlive;
				if (!isAlive)
				{
					break;
				}
				Thread.Sleep(50);
				Application.DoEvents();
			}
			actionButton.Click += new EventHandler(OnCleanupClick);
		}
	}
}
