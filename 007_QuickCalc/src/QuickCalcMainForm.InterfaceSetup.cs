/*
 * Sets up the main form's controls and saves or restores the user's settings. SetupInterface gives
 * images to buttons, menu items and ribbon buttons. It restores some split-button commands from
 * settings, colours the five status strips with the project or catalogue theme colour, and
 * rebuilds the menu that shows or hides dock windows. LoadTheme runs SetupInterface again after it
 * switches the theme. SaveSettings stores the ids of the current catalogue and project, and
 * LoadLastUsedDBEntries reads them back at the next start. The language buttons store a culture
 * name and can close the form with the restart flag set.
 */
using OfficeOpenXml;
using QCDatabase.Entities;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace QuickCalc {
	public partial class QuickCalcMainForm : Telerik.WinControls.UI.RadRibbonForm {
		#region Setup
		/// <summary>
		/// Runs once at start-up and again from LoadTheme after each theme change, so every step
		/// here must give the same result when repeated. The window-menu rebuild at the end clears
		/// its old items before adding new ones for this reason.
		/// </summary>
		private void SetupInterface() {
			// In a 64-bit process the import button is hidden. In a 32-bit process its visibility
			// is not touched here, so it keeps the designer's setting.
			if ( Environment.Is64BitProcess ) {
				btImportMDB.Visibility = ElementVisibility.Hidden;
			}
			// Read-only stops typing in the total box while still letting the user select and copy
			// its text.
			tbSumPriceTotal.TextBoxItem.ReadOnly = true;
			// set QRC Button to center of others
			UIInitializations.SetCenteredButton( btRootElementDescriptionsEdited );
			UIInitializations.SetCenteredButton( btProjectElementsGotoFavourite );
			UIInitializations.SetCenteredButton( btProjectElementsMoveToFavorite );
			UIInitializations.SetCenteredButton( btProjectElementsSetFavourite );

			// set select mode Buttons to center of others
			UIInitializations.SetCenteredButton( btProjectElementMoveFirst );
			UIInitializations.SetCenteredButton( btProjectElementMoveLast );
			UIInitializations.SetCenteredButton( btProjectElementMoveToPosition );

			// centered buttons in positions verticalbuttons - setup
			UIInitializations.SetCenteredButton( btCataloguePositionClearFlag );

			// Catalogue Element SplitButton Setup
			Globals.SetButtonWithImageFormat( btRootElementAttributes, Properties.Resources.gear_2_16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootElementNew, Properties.Resources.new_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootElementDuplicate, Properties.Resources.duplicate_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootElementPrint, Properties.Resources.print_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootElementExport, Properties.Resources.export_16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootElementDelete, Properties.Resources.delete_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootElementAttributes, Properties.Resources.gear_2_16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootElementLock, Properties.Resources.padlock_12_16 );
			// The second argument is a value from user settings, so this split button starts with
			// a command stored in settings rather than one fixed in the designer. The same pattern
			// is used for the project element, project edit, project position and catalogue
			// position split buttons further down.
			UIInitializations.SetSplitButton( btRootElementAttributes, Properties.QuickCalcSettings.Default.MainFormRootElementAttributesButtonCurrentCommand );

			// Edit Catalogue Element Positions SplitButton Setup
			UIInitializations.SetMenuItemWithImageFormat( miRootElementEditPositionsAddNew, Properties.Resources.new_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootElementEditPositionsDelete, Properties.Resources.delete_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootElementEditPositionsReplace, Properties.Resources.replace_16x16 );

			// Catelogue Element Describtions/Photo
			Globals.SetButtonWithImageFormat( btRootElementPhoto, Properties.Resources.photo_16 );
			Globals.SetButtonWithImageFormat( btRootElementDescriptions, Properties.Resources.list_rich_16 );

			// Catelogue Element Sync SplitButton Setup
			UIInitializations.SetMenuItemWithImageFormat( miRootElementSync, Properties.Resources.sync_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootElementSyncWOVariables, Properties.Resources.sync_16x16 );
			// Unlike the attribute split buttons, the sync split button gets no stored command, so
			// its starting command does not depend on settings.
			UIInitializations.SetSplitButton( btRootElementSync );

			// Catelogue Element Positions Verticalbuttons
			Globals.SetButtonWithImageFormat( btRootElementEditPositions, Properties.Resources.element_16x16 );
			Globals.SetButtonWithImageFormat( btRootElementGrouping, Properties.Resources.sort_16x16 );

			// Catalog Element Positions Search Box
			btRootElementGrouping.DefaultItem = miRootElementGroupToggle;
			Globals.SetButtonWithImageFormat( btRootElementClearSearchBox, Properties.Resources.delete_16x16 );
			Globals.SetButtonWithImageFormat( btRootElementsSearchByCategory, Properties.Resources.categories_16x16 );

			// Catalog Element Position edit buttons
			Globals.SetButtonWithImageFormat( btRootElementPositionDelete, Properties.Resources.delete_16x16 );
			Globals.SetButtonWithImageFormat( btRootElementPositionFactor, Properties.Resources.calculator_4_16 );
			Globals.SetButtonWithImageFormat( btRootElementPositionReplace, Properties.Resources.replace_16x16 );
			Globals.SetButtonWithImageFormat( btRootElementPositionInsertFromRootPositions, Properties.Resources.element_16x16 );
			Globals.SetButtonWithImageFormat( btRootElementPositionMoveDown, Properties.Resources.arrow_down_16x16 );
			Globals.SetButtonWithImageFormat( btRootElementPositionMoveUp, Properties.Resources.arrow_up_16x16 );

			// Element Position Grid Show Hidden
			Globals.SetButtonWithImageFormat( btElePosCatShowHidden, Properties.Resources.photo_16x16 );

			// Project Element SplitButton Setup
			Globals.SetButtonWithImageFormat( btProjectElementAttributes, Properties.Resources.new_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementDelete, Properties.Resources.delete_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementDuplicate, Properties.Resources.duplicate_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementReplace, Properties.Resources.replace_16x16 );
			// Reads a separate settings entry from the catalogue element button, so the project
			// and catalogue attribute buttons can keep different current commands.
			UIInitializations.SetSplitButton( btProjectElementAttributes, Properties.QuickCalcSettings.Default.MainFormProjectElementAttributesButtonCurrentCommand );

			// Project Element Value SplitButton Setup
			Globals.SetButtonWithImageFormat( btProjectElementEdit, Properties.Resources.new_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementAttributes, Properties.Resources.element_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementExport, Properties.Resources.export_16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementValue, Properties.Resources.calculator_4_16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementValueSetToZero, Properties.Resources.delete_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementValueMultiplicator, Properties.Resources.percentage_2_16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementReplaceVariableWithValue, Properties.Resources.value_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementChangeGroup, Properties.Resources.home_3_16 );
			// The edit split button restores its own stored command, separate from the attribute
			// split button set just above.
			UIInitializations.SetSplitButton( btProjectElementEdit, Properties.QuickCalcSettings.Default.MainFormProjectElementEditButtonCurrentCommand );

			// Project Positions Search Box
			Globals.SetButtonWithImageFormat( btProjectElementsClearSearchBox, Properties.Resources.delete_16x16 );

			// Catelogue Element Describtions/Photo
			Globals.SetButtonWithImageFormat( btProjectElementDescriptions, Properties.Resources.list_rich_16 );
			Globals.SetButtonWithImageFormat( btProjectElementPhoto, Properties.Resources.photo_16 );
			Globals.SetButtonWithImageFormat( btProjectElementMoveDown, Properties.Resources.arrow_down_16x16 );
			Globals.SetButtonWithImageFormat( btProjectElementMoveUp, Properties.Resources.arrow_up_16x16 );

			// Project Element Sync SplitButton Setup
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementSync, Properties.Resources.sync_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementSyncWOVariables, Properties.Resources.sync_16x16 );
			// Same as the catalogue sync button: no stored command is passed.
			UIInitializations.SetSplitButton( btProjectElementSync );

			// Project Element Positions Verticalbuttons
			Globals.SetButtonWithImageFormat( btProjectElementGrouping, Properties.Resources.sort_16x16 );

			// Project Element Positions Group SplitButton Setup
			btProjectElementGrouping.DefaultItem = miProjectElementGroupToggleGrouping;

			// Project Element Positions Edit Pos Buttons
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementEditPositions_Add, Properties.Resources.new_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementEditPositions_Delete, Properties.Resources.delete_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementEditPositions_Replace, Properties.Resources.replace_16x16 );

			// Project Position Split Buttons
			Globals.SetButtonWithImageFormat( btProjectElementPositionAttributes, Properties.Resources.element_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementPositionAttributes, Properties.Resources.element_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementPositionDelete, Properties.Resources.delete_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miProjectElementPositionReplace, Properties.Resources.replace_16x16 );
			// Restores the project position attribute button's command from its own settings
			// entry.
			UIInitializations.SetSplitButton( btProjectElementPositionAttributes, Properties.QuickCalcSettings.Default.MainFormProjectElementPositionAttributesButtonCurrentCommand );

			// Element Position Verticalbuttons
			Globals.SetButtonWithImageFormat( btElePosPrjShowHidden, Properties.Resources.photo_16x16 );
			Globals.SetButtonWithImageFormat( btProjectElementPositionDescriptions, Properties.Resources.list_rich_16 );
			Globals.SetButtonWithImageFormat( btProjectElementPositionFactor, Properties.Resources.calculator_4_16 );
			Globals.SetButtonWithImageFormat( btProjectElementPositionInsertRootPosition, Properties.Resources.element_16x16 );
			Globals.SetButtonWithImageFormat( btProjectElementPositionMoveDown, Properties.Resources.arrow_down_16x16 );
			Globals.SetButtonWithImageFormat( btProjectElementPositionMoveUp, Properties.Resources.arrow_up_16x16 );

			// Root Positions Search Box
			Globals.SetButtonWithImageFormat( btRootPositionClearSearchBox, Properties.Resources.delete_16x16 );
			Globals.SetButtonWithImageFormat( btRootPositionChangePosNr, Properties.Resources.rename_16x16 );

			// Root Position SplitButton Setup
			Globals.SetButtonWithImageFormat( btCataloguePositionAttributes, Properties.Resources.element_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootPositionAttributes, Properties.Resources.element_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootPositionDelete, Properties.Resources.delete_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootPositionDuplicate, Properties.Resources.duplicate_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootPositionNew, Properties.Resources.new_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootPositionPrint, Properties.Resources.print_16x16 );
			UIInitializations.SetMenuItemWithImageFormat( miRootPositionsDeleteUnused, Properties.Resources.delete_16x16 );
			Globals.SetButtonWithImageFormat( btCataloguePositionDescription, Properties.Resources.list_rich_16 );
			// The catalogue position split button is set only after all of its menu items have
			// their images, the same order used for the other split buttons.
			UIInitializations.SetSplitButton( btCataloguePositionAttributes, Properties.QuickCalcSettings.Default.MainFormRootPositionAttributesButtonCurrentCommand );

			// Root Positions Group SplitButton Setup
			Globals.SetButtonWithImageFormat( btRootPositionGrouping, Properties.Resources.sort_16x16 );
			// The default is fixed to the group toggle item and is not read from settings.
			btRootPositionGrouping.DefaultItem = miRootPositionGroupToggle;

			// Root Positions Filter SplitButton
			Globals.SetButtonWithImageFormat( btRootPositionFilter, Properties.Resources.sync_16x16 );
			// The filter button's default item is set in code on every run, so each start begins
			// with the in-root filter item.
			btRootPositionFilter.DefaultItem = miRootPositionFilterInRoot;

			#region Ribbonbar Prepare
			// Project
			UIInitializations.SetRibbonButtonWithImageFormat( btManagePrjCat );
			UIInitializations.SetRibbonButtonWithImageFormat( btProjectProperties, Properties.Resources.element_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btManageProjects, Properties.Resources.new_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditAdditionsProject, Properties.Resources.plus_5_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditUnitsProject, Properties.Resources.tape_measure_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditClassificationsProject, Properties.Resources.categorize_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditGroupsProject, Properties.Resources.home_3_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditVariables, Properties.Resources.variable_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditBuildingstepsProject, Properties.Resources.arrow_up_6_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditLBGroupsProject, Properties.Resources.element_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditPriceGroupsProject, Properties.Resources.banknotes_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditProductGroupsProject, Properties.Resources.element_16x16 );

			// Catalogue
			UIInitializations.SetRibbonButtonWithImageFormat( btCatalogueProperties, Properties.Resources.element_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditAdditionsRoot, Properties.Resources.plus_5_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditBuildingstepsRoot, Properties.Resources.arrow_up_6_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditLBGroupsRoot, Properties.Resources.element_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditUnitsCatalogue, Properties.Resources.tape_measure_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditClassificationsCatalogue, Properties.Resources.categorize_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditFlagsCatalogue, Properties.Resources.empty_flag_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditPriceGroupsCatalogue, Properties.Resources.banknotes_16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btEditProductGroupsCatalogue, Properties.Resources.element_16x16 );

			// Data Sync
			UIInitializations.SetRibbonButtonWithImageFormat( btSyncPositions, Properties.Resources.sync_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btCatalogueImportElements, Properties.Resources.import_16 );

			// Optionen
			UIInitializations.SetRibbonButtonWithImageFormat( btOpenNotes, Properties.Resources.categories_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btOpenCheckList, Properties.Resources.categories_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btStartOnlineSupport, Properties.Resources.new_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btLangaugeGerman, Properties.Resources.value_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btLanguageEnglish, Properties.Resources.value_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btLanguageGreek, Properties.Resources.value_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btResetUILayout, Properties.Resources.print_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btThemeBlue, Properties.Resources.sync_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btThemeQC, Properties.Resources.sync_16x16 );

			// NPK
			UIInitializations.SetRibbonButtonWithImageFormat( btConstrainEstimate, Properties.Resources.categories_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btPrjConstraintsRibbonBar, Properties.Resources.categories_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btOpenEstimate, Properties.Resources.value_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btOpenReports, Properties.Resources.print_16x16 );
			// Formatted even though the start of this method may already have hidden it; this call
			// does not set its visibility.
			UIInitializations.SetRibbonButtonWithImageFormat( btImportMDB, Properties.Resources.sync_16x16 );
			UIInitializations.SetRibbonButtonWithImageFormat( btChangeValueCalcStringRelationShip, Properties.Resources.sync_16x16 );
			#endregion

			// set ColorStrip color
			((FillPrimitive)ssProjectElementsColorStrip.StatusBarElement.Children[ 1 ]).BackColor = Globals.TheInstance.ProjectThemeColor;
			((FillPrimitive)ssProjectElementsColorStrip.StatusBarElement.Children[ 1 ]).GradientStyle = GradientStyles.Solid;

			((FillPrimitive)ssProjectElementPositionsColorStrip.StatusBarElement.Children[ 1 ]).BackColor = Globals.TheInstance.ProjectThemeColor;
			((FillPrimitive)ssProjectElementPositionsColorStrip.StatusBarElement.Children[ 1 ]).GradientStyle = GradientStyles.Solid;

			( ( FillPrimitive ) ssRootElementsColorStrip.StatusBarElement.Children[ 1 ] ).BackColor = Globals.TheInstance.RootThemeColor;
			( ( FillPrimitive ) ssRootElementsColorStrip.StatusBarElement.Children[ 1 ] ).GradientStyle = GradientStyles.Solid;

			( ( FillPrimitive ) ssRootElementPositionsColorStrip.StatusBarElement.Children[ 1 ] ).BackColor = Globals.TheInstance.RootThemeColor;
			( ( FillPrimitive ) ssRootElementPositionsColorStrip.StatusBarElement.Children[ 1 ] ).GradientStyle = GradientStyles.Solid;

			( ( FillPrimitive ) ssRootPositionsColorStrip.StatusBarElement.Children[ 1 ] ).BackColor = Globals.TheInstance.RootThemeColor;
			( ( FillPrimitive ) ssRootPositionsColorStrip.StatusBarElement.Children[ 1 ] ).GradientStyle = GradientStyles.Solid;

			// Load Windows in Visible Window menu
			btChooseVisibleWindows.Items.Clear();
			// The item list is cleared just before this loop, so running SetupInterface again
			// after a theme change replaces the items instead of adding duplicates.
			foreach ( DockWindow crtWindow in dockMain.DockWindows ) {
				// Only ToolWindow instances get a menu item; any other kind of dock window is
				// skipped.
				if ( !( crtWindow is ToolWindow ) ) continue;
				// The second argument becomes the item's Tag, holding the window's Name.
				// winVisibility_Click matches this Tag against the dock windows to find which
				// window to toggle.
				var crtItem = new RadMenuItem( crtWindow.Text, crtWindow.Name );
				// The check mark starts from the window's state at the moment the menu is built,
				// using the same IsWindowVisible test as the click handler.
				crtItem.IsChecked = IsWindowVisible( crtWindow as ToolWindow );
				// Each new item gets its own handler; the items removed by the Clear call are
				// discarded together with their handlers.
				crtItem.Click += winVisibility_Click;
				btChooseVisibleWindows.Items.Add( crtItem );
			}
		}
        
        /// <summary>
        /// Handles clicks on the items built at the end of SetupInterface. It searches the dock
        /// manager's windows for the one whose Name equals the clicked item's Tag, so a window
        /// added after the menu was built has no item until SetupInterface runs again.
        /// </summary>
        private void winVisibility_Click(object sender, EventArgs e) {
            foreach (DockWindow crtWindow in dockMain.DockWindows) {
                // Casting sender to RadMenuItem is valid because this handler is attached only to
                // the items created in SetupInterface. If no window's Name matches the Tag, the
                // loop ends and nothing changes.
                if ( ( ( RadMenuItem ) sender ).Tag.Equals( crtWindow.Name ) ) {
                    // The same test as the check mark: a window that is hidden or behind another
                    // tab is shown and brought to the front; a visible one (docked in front,
                    // floating or auto-hide) is hidden and its check mark cleared.
                    if ( !IsWindowVisible( crtWindow as ToolWindow ) ) {
                        crtWindow.Show();
                        (sender as RadMenuItem).IsChecked = true;
                    } else {
                        crtWindow.Hide();
                        (sender as RadMenuItem).IsChecked = false;
                    }
                    // Stops at the first match, so if two windows share a Name only the first one
                    // is toggled.
                    break;
				}
			}
		}

		/// <summary>
		/// Reopens the catalogue and then the project whose ids SaveSettings stored. Each id is a
		/// Guid string in settings. If the string does not parse, that kind is skipped entirely,
		/// and the first-available fallback does not run either.
		/// </summary>
		private void LoadLastUsedDBEntries() {
			// With no data layer there is nothing to load, and the cursor is left unchanged
			// because the return comes before the wait cursor is set.
			if ( _CurData == null ) return;
			Cursor = Globals.QCWaitCursor;
			if ( Guid.TryParse( Properties.QuickCalcSettings.Default.LastUsedRootCatalogue, out var tmpGuid ) ) {
				_CurData.LoadCatalogue( tmpGuid );
				// CurrentCatalogue is checked after the load attempt; null means the stored id
				// gave no catalogue, so the first one in GetAllProjects order is loaded instead.
				if ( _CurData.CurrentCatalogue == null ) {
					Globals.TheInstance.SendTraceMsg( "LastUsedCatalogue not loaded/found -> loading first available Catalogue" );
					var tmpCats = _CurData.GetAllProjects( ProjectTypes.Catalogue );
					// An empty list leaves no catalogue loaded. Count() walks the sequence once
					// before FirstOrDefault reads it again.
					if ( tmpCats.Count() > 0 ) {
						_CurData.LoadCatalogue( tmpCats.FirstOrDefault().ProjectID );
					}
				}
			}
			// tmpGuid, declared by the catalogue TryParse, is reused here for the project id.
			if ( Guid.TryParse( Properties.QuickCalcSettings.Default.LastUsedProject, out tmpGuid ) ) {
				_CurData.LoadProject( tmpGuid );
				if ( _CurData.CurrentProject == null ) {
					Globals.TheInstance.SendTraceMsg( "LastUsedProject not loaded/found -> loading first available Project" );
					var tmpPrj = _CurData.GetAllProjects( ProjectTypes.Project );
					// As with catalogues, the fallback picks the first project in the order
					// GetAllProjects returns, and an empty list leaves CurrentProject null.
					if ( tmpPrj.Count() > 0 ) {
						_CurData.LoadProject( tmpPrj.FirstOrDefault().ProjectID );
					}
				}
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the properties window once for each new program version. The version is packed as
        /// Major * 10 + Minor and compared with the ConfigVersion stored in settings.
        /// </summary>
        private void CheckForUpdatedSettings()
        {
            // Example: version 3.2 gives 3 * 10 + 2 = 32. A Minor of 10 or more carries into the
            // tens, so 2.12 also gives 32.
            int tmpVersion = Globals.TheInstance.ProgramVersion.Major * 10 + Globals.TheInstance.ProgramVersion.Minor;
            // If the stored value is 31 and the program gives 32, the window opens and 32 is
            // saved, so the next start with the same version skips it. A stored value higher than
            // the current one also skips the window.
            if (Properties.QuickCalcSettings.Default.ConfigVersion < tmpVersion)
            {
                winProperties.Show();
                Properties.QuickCalcSettings.Default.ConfigVersion = tmpVersion;
                Properties.QuickCalcSettings.Default.Save();
            }
        }
		#endregion

		#region Main Window Button Functions
        /// <summary>
        /// Writes the form's state to user settings. With windowStateOnly true, the dock layout,
        /// last-used ids and grid states are skipped, but the window state, property control
        /// interface and splitter sizes are still saved.
        /// </summary>
        private void SaveSettings(bool windowStateOnly = false)
        {
            // save main form window state
            Properties.QuickCalcSettings.Default.MainFormRibbonExpanded = this.rbMainMenu.Expanded;
            // State and position come from QCMainWindowRestorer, not from the form's own
            // properties.
            Properties.QuickCalcSettings.Default.MainFormState = QCMainWindowRestorer.WindowState;
            Properties.QuickCalcSettings.Default.MainFormPosition = QCMainWindowRestorer.WindowPosition;

			// The steps in this block are skipped when only the window state is saved.
			if ( !windowStateOnly ) {
				// save dockmanager settings
				dockMain.SaveToXml( Globals.TheInstance.LayoutSaveFile );

				// save Grid states
				if ( _CurData.CurrentProject != null ) {
					// Stored as a Guid string, which LoadLastUsedDBEntries reads back with
					// Guid.TryParse. When no project is open, the previous value is kept.
					Properties.QuickCalcSettings.Default.LastUsedProject = _CurData.CurrentProject.ProjectID.ToString();
				}
				if ( _CurData.CurrentCatalogue != null ) {
					// Same rule for the catalogue: with no current catalogue, the id already in
					// settings stays as it is.
					Properties.QuickCalcSettings.Default.LastUsedRootCatalogue = _CurData.CurrentCatalogue.ProjectID.ToString();
				}
				// The grid status is saved after the ids are assigned.
				SaveCatalogueGridStatus();
				SaveProjectGridStatus();
			}

            // save user controls where needed
            elePropCtrl.SaveInterface();

            // save splitter panel size
            SaveSplitPanelSizes();
            // All the assignments above, in either mode, only change the in-memory settings until
            // this single Save writes them out.
            Properties.QuickCalcSettings.Default.Save();
        }
		#endregion

		#region Menu Button Functions

		/// <summary>
		/// Switches the application theme. It holds layout and updates while the theme loads, runs
		/// SetupInterface again, and records the name in settings. The finally block resumes layout
		/// and resets the cursor even if a step throws. themeName must not be null, since Equals is
		/// called on it.
		/// </summary>
		private void LoadTheme( string themeName ) {
			try {
				Globals.TheInstance.SendDebugMsg( "(MainForm) Load Theme " + themeName + " - Start" );
				Cursor = Globals.QCWaitCursor;
				SuspendLayout();
				SuspendUpdate();
				// The first three themes are matched against the names of the theme components on
				// the form. The comparison is an ordinal, case-sensitive string match.
				if ( themeName.Equals( office2010BlueTheme.ThemeName ) ) {
					office2010BlueTheme.Load();
				} else if ( themeName.Equals( fluentTheme.ThemeName ) ) {
					fluentTheme.Load();
				} else if ( themeName.Equals( fluentDarkTheme.ThemeName ) ) {
					fluentDarkTheme.Load();
				} else if ( themeName.Equals( "QuickCalcDark" ) ) {
					// The custom theme is loaded from a package file in a Resources folder under
					// the program's start-up folder, not from a component.
					ThemeResolutionService.LoadPackageFile( Path.Combine( Application.StartupPath, "Resources", "QuickCalcDark.tssp" ) );
				}
				// This is set even when the name matched none of the branches above, in which case
				// no theme package was loaded.
				ThemeResolutionService.ApplicationThemeName = themeName;
				// SetupInterface runs again because a theme change can reset the button images and
				// the colour strip fill; it also rebuilds the window items of btChooseVisibleWindows.
				SetupInterface();
				// The setting is only assigned here; it is written out the next time Settings.Save
				// runs, for example in SaveSettings.
				Properties.QuickCalcSettings.Default.ApplicationTheme = themeName;
			} finally {
				ResumeUpdate();
				ResumeLayout();
				Cursor = Cursors.Default;
				Globals.TheInstance.SendDebugMsg( "(MainForm) Load Theme " + themeName + " - Success" );
			}
		}

		private void btThemeQC_Click( object sender, EventArgs e ) {
			// The literal must match the string tested in LoadTheme's last branch exactly.
			LoadTheme( "QuickCalcDark" );
		}
    
		private void btThemeBlue_Click( object sender, EventArgs e ) {
			// Uses the component's own ThemeName, so it always takes the first branch in
			// LoadTheme.
			LoadTheme( office2010BlueTheme.ThemeName );
		}
        
		/// <summary>
		/// Yes stores the language, sets the restart flag and closes the form. No stores the
		/// language without closing. Cancel, or any other result, falls outside both cases and
		/// changes nothing.
		/// </summary>
		private void btLanguageEnglish_Click( object sender, EventArgs e ) {
			DialogResult res = RestartQuestion();
			switch ( res ) {
				case DialogResult.Yes: {
						Properties.QuickCalcSettings.Default.ApplicationLanguage = "en-US";
						Properties.QuickCalcSettings.Default.Save();
						// The flag is set before Close so that it already holds when the closing
						// code runs.
						Globals.RestartRequest = true;
						Close();
						break;
					}
				case DialogResult.No: {
						Properties.QuickCalcSettings.Default.ApplicationLanguage = "en-US";
						Properties.QuickCalcSettings.Default.Save();
						break;
					}
			}
		}

		/// <summary>
		/// Same three-way handling as the English button, with the culture name "de-DE".
		/// </summary>
		private void btLangaugeGerman_Click( object sender, EventArgs e ) {
			DialogResult res = RestartQuestion();
			switch ( res ) {
				case DialogResult.Yes: {
						Properties.QuickCalcSettings.Default.ApplicationLanguage = "de-DE";
						Properties.QuickCalcSettings.Default.Save();
						Globals.RestartRequest = true;
						Close();
						break;
					}
				case DialogResult.No: {
						Properties.QuickCalcSettings.Default.ApplicationLanguage = "de-DE";
						Properties.QuickCalcSettings.Default.Save();

						break;
					}
			}
		}

		/// <summary>
		/// Same handling again, storing the culture name exactly as written below.
		/// </summary>
		private void btLanguageGreek_Click( object sender, EventArgs e ) {
			DialogResult res = RestartQuestion();
			switch ( res ) {
				case DialogResult.Yes: {
						Properties.QuickCalcSettings.Default.ApplicationLanguage = "el-EL";
						Properties.QuickCalcSettings.Default.Save();
						Globals.RestartRequest = true;
						Close();
						break;
					}
				case DialogResult.No: {
						Properties.QuickCalcSettings.Default.ApplicationLanguage = "el-EL";
						Properties.QuickCalcSettings.Default.Save();

						break;
					}
			}
		}

		/// <summary>
		/// Asks with Yes, No and Cancel, with Yes as the default button, and returns the result
		/// unchanged. The owner window passed to the box comes from CheckForeGround().
		/// </summary>
		private DialogResult RestartQuestion() {
			DialogResult tmpRes = RadMessageBox.Show( CheckForeGround(), Properties.Resources.Text_RestartQuestion, Properties.Resources.Title_Info, MessageBoxButtons.YesNoCancel, RadMessageIcon.Exclamation, MessageBoxDefaultButton.Button1 );
			return tmpRes;
		}

		#endregion
	}
}
