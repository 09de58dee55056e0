/*
 * Declares the fields of the main ribbon window, a partial class derived from the Telerik
 * RadRibbonForm. Besides the controls that make up the ribbon tabs, docked tool and document
 * windows, split panels, grids, cost labels and status strips, the fields hold shared state: the
 * current-data object, flags, stored selection-changed delegates, context menus, reusable dialogs,
 * saved grid column layouts and last selections. The file holds no methods. Apart from _CurData
 * and splitterSettings, which are filled in when the form is constructed, every reference field
 * starts as null and every bool as false until something assigns it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Concurrent;
using QCRadUI;
using QCDatabase.Entities;
using QCDBIO;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.RadPropertyGrid;
using Telerik.WinControls.Gesture;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Design;
using QCDatabase;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;

namespace QuickCalc
{
    public partial class QuickCalcMainForm : RadRibbonForm
    {
        #region Declarations
        /// <summary>
        /// Being readonly, this reference can be set only by an initializer or a constructor of
        /// this class. Afterwards it cannot be replaced by another SplashDlg, although the dialog
        /// object itself can still change.
        /// </summary>
        private readonly SplashDlg _splash;
        /// <summary>
        /// A plain flag that starts false. Nothing in the declarations ties it to _splash, so any
        /// agreement between the two has to be kept by whatever code sets them.
        /// </summary>
        private bool _showSplash;

        /// <summary>
        /// Instance field initializers run before the RadRibbonForm base constructor. GetInstance
        /// is therefore called once per form instance, before any base-class or constructor code
        /// has run, and it must not depend on the form being set up.
        /// </summary>
        private QCCurrentData _CurData = QCCurrentData.GetInstance();

        /// <summary>
        /// The explicit null is the same as the default value, so the form starts with no Project
        /// held here.
        /// </summary>
        private Project _PositionDisplayProject = null;

        #region shortcut keys
        /// <summary>
        /// Five handler fields whose names match, one for one, the five QCRadGridView fields
        /// declared further down. Keeping a delegate instance in a field lets exactly that instance
        /// be passed to -= later, which detaches the handler that was attached.
        /// </summary>
        private EventHandler gvCataloguePositionsSelectionChangedHandler;
        private EventHandler gvCatalogueElementsSelectionChangedHandler;
        private EventHandler gvCatalogueElementPositionsSelectionChangedHandler;
        private EventHandler gvProjectElementsSelectionChangedHandler;
        private EventHandler gvProjectElementPositionsSelectionChangedHandler;
        #endregion

        /// <summary>
        /// All three flags start false, the default for bool fields. Each is a plain field that any
        /// member of this class can set or test.
        /// </summary>
        private bool _externalSelect;
        private bool _initDone;
        private bool _supressOnDataChangedHandler;

        #region context menus
        /// <summary>
        /// Six RadContextMenu fields, each null until assigned. Only the names link them to the
        /// grids, so the connection between a menu and a grid has to be made by code that assigns
        /// and attaches them.
        /// </summary>
        private Telerik.WinControls.UI.RadContextMenu cmProjectElements;
        private Telerik.WinControls.UI.RadContextMenu cmProjectElementPositions;
        private Telerik.WinControls.UI.RadContextMenu cmCatalogueElements;
        private Telerik.WinControls.UI.RadContextMenu cmCatalogueElementPositions;
        private Telerik.WinControls.UI.RadContextMenu cmCataloguePositions;
        private Telerik.WinControls.UI.RadContextMenu cmProjectPositions;
        #endregion

        #region window layout/size management
        /// <summary>
        /// Null until a WindowRestorer is assigned. Any use of it before then would throw a
        /// NullReferenceException.
        /// </summary>
        private WindowRestorer QCMainWindowRestorer;
        /// <summary>
        /// Created empty at construction. With the default comparer, string keys are matched
        /// ordinally and case-sensitively, so "Left" and "left" are separate entries. Add throws on
        /// a duplicate key, while the indexer setter overwrites the existing value.
        /// </summary>
        private Dictionary<String, String> splitterSettings = new Dictionary<string, string>();
        #endregion

        #region ribbon bar processing
        /// <summary>
        /// Both initializers set the value bool already defaults to, so these two flags start false
        /// like the other bool fields.
        /// </summary>
        private bool _rowSwitching = false;
        private bool _noSync = false;
        #endregion


        #region dialogues
        /// <summary>
        /// Four dialog fields, null until assigned. Each holds one reference, and assigning a new
        /// dialog only replaces the reference: the old form is not disposed by the assignment.
        /// </summary>
        private PositionRowDlg _elePosDialog;
        private LVDlg lvDlg;
        private NotesDlg _noteDialog;
        private CheckListDlg _chkListDlg;
        #endregion
        #region catalogue views
        /// <summary>
        /// Null until an Element is stored. Holding the reference keeps that Element object alive
        /// for as long as the field points to it.
        /// </summary>
        private Element lastSelectedCatalogueElement = null;
        /// <summary>
        /// Starts false. It is declared next to the two layout streams below, one for a default
        /// layout and one for a position-search layout.
        /// </summary>
        private bool catElementsPositionSearchActive = false;
        /// <summary>
        /// Both streams start null. A layout written into a MemoryStream leaves Position at the end
        /// of the stream, so reading it back needs Position reset to 0 first, or the read starts
        /// past the data.
        /// </summary>
        private MemoryStream catElementDefaultColumnLayout = null;
        private MemoryStream catElementPosSearchColumnLayout = null;
        #endregion
        #region root element view
        /// <summary>
        /// With no access modifier, a class member in C# is private, so this flag has the same
        /// visibility as its neighbours. It starts false.
        /// </summary>
        bool RootElementPositionUpdateing = false;
        /// <summary>
        /// Null until an ElementGroup is stored here.
        /// </summary>
        private ElementGroup _LastUsedEleGroup = null;
        #endregion
        #region project element view
        /// <summary>
        /// A GridViewRowInfo is a Telerik grid row object. The field keeps that object alive even
        /// if the grid no longer shows the row.
        /// </summary>
        private GridViewRowInfo lastSelectedProjectElementRow = null;
        /// <summary>
        /// Same shape as the catalogue set above: a search flag starting false, plus two layout
        /// streams with the same reset-to-0 rule before reading.
        /// </summary>
        private bool prjElementsPositionSearchActive = false;
        private MemoryStream prjElementDefaultColumnLayout = null;
        private MemoryStream prjElementPosSearchColumnLayout = null;
        #endregion
        #region description overview
        /// <summary>
        /// An Element and a Position reference, both null at start. They are independent fields, so
        /// nothing forces them to belong together.
        /// </summary>
        private Element currentDescriptionElement = null;
        private Position currentDescriptionPosition = null;
        #endregion
        #region descriptions
        /// <summary>
        /// Null until a DescriptionEditDlg is assigned. Like the other dialog fields, it holds at
        /// most one instance at a time.
        /// </summary>
        private DescriptionEditDlg _descDialog;
        #endregion
        /// <summary>
        /// 0x201 (513 decimal) is the standard Win32 value of the left-mouse-button-down window
        /// message. A const is implicitly static and is copied into any code that reads it when
        /// that code is compiled.
        /// </summary>
        public const Int32 WM_LBUTTONDOWN = 0x201;
        /// <summary>
        /// IContainer extends IDisposable. The standard Container implementation disposes every
        /// component added to it when the container itself is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One of five QCRadGridView fields, alongside gvCatalogueElementPositions,
        /// gvProjectElementPositions, gvCatalogueElements and gvCataloguePositions. Their names
        /// match the five stored selection-changed handlers.
        /// </summary>
        private QCRadUI.QCRadGridView gvProjectElements;
        /// <summary>
        /// Four Telerik theme component fields are declared in this block: VisualStudio2012Dark,
        /// Office2010Blue, Fluent and FluentDark. Two theme buttons are declared with them.
        /// </summary>
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme;
        private Telerik.WinControls.UI.RadRibbonBarGroup radRibbonBarGroup1;
        private Telerik.WinControls.UI.RadRibbonBarButtonGroup radRibbonBarButtonGroup1;
        private Telerik.WinControls.UI.RadRibbonBarButtonGroup radRibbonBarButtonGroup2;
        private Telerik.WinControls.UI.RadRibbonBarButtonGroup radRibbonBarButtonGroup3;
        /// <summary>
        /// The ribbon bar that hosts the five RibbonTab fields declared here: tabOffer, tabIO,
        /// tabOther, tabDebug and ribbonTab1.
        /// </summary>
        private RadRibbonBar rbMainMenu;
        private RibbonTab tabOffer;
        private RadRibbonBarGroup rbGroupOffer_Project;
        private RadRibbonBarGroup rbGroupOffer_Catalogue;
        /// <summary>
        /// The form's main status strip. The RadLabelElement fields named lStatus… and the
        /// CommandBarSeparator fields below are element types that can be placed in such a strip.
        /// </summary>
        private RadStatusStrip ssMainForm;
        private RibbonTab tabIO;
        private RibbonTab tabOther;
        private QCRadUI.QCRadGridView gvCatalogueElementPositions;
        private QCRadUI.QCRadGridView gvProjectElementPositions;
        private RadRibbonBarGroup rbGroupTheme;
        /// <summary>
        /// Two theme buttons against four theme components, so the buttons and the themes do not
        /// pair one for one.
        /// </summary>
        private RadButtonElement btThemeQC;
        private RadButtonElement btThemeBlue;
        private Telerik.WinControls.Themes.Office2010BlueTheme office2010BlueTheme;
        private Telerik.WinControls.Themes.FluentTheme fluentTheme;
        private Telerik.WinControls.Themes.FluentDarkTheme fluentDarkTheme;
        private RibbonTab tabDebug;

        /// <summary>
        /// Seven Telerik ToolWindow fields are declared in this class: the four here plus
        /// winRootPositions, winDescriptionOverview and winProperties. There is also one
        /// DocumentWindow. All are docking windows of the kind hosted by the RadDock field
        /// dockMain.
        /// </summary>
        private Telerik.WinControls.UI.Docking.ToolWindow winRootElements;
        private Telerik.WinControls.UI.Docking.ToolWindow winRootElementPositions;
        private Telerik.WinControls.UI.RadRibbonBarBackstageView qcBackStage;
        private Telerik.WinControls.UI.Docking.ToolWindow winProjectElements;
        private Telerik.WinControls.UI.Docking.ToolWindow winProjectElementPositions;

        /// <summary>
        /// A RadSplitContainer lays out SplitPanel children. Changing the order or size of its
        /// panels changes where the splitters sit.
        /// </summary>
        private Telerik.WinControls.UI.RadSplitContainer containerTop;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip1;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip2;

        private Telerik.WinControls.UI.RadSplitContainer containerBottom;
        private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer1;
        private QCRadUI.QCRadGridView gvCatalogueElements;
        /// <summary>
        /// Two CommandBarButton fields, a different type from the RadButtonElement items used in
        /// the ribbon groups.
        /// </summary>
        private Telerik.WinControls.UI.CommandBarButton commandBarButton1;
        private Telerik.WinControls.UI.CommandBarButton commandBarButton2;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip4;
        private Telerik.WinControls.UI.Docking.ToolWindow winRootPositions;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip5;
        private Telerik.WinControls.UI.Docking.DocumentTabStrip documentTabStrip1;
        private Telerik.WinControls.UI.Docking.DocumentWindow documentWindow1;
        private QCRadUI.QCRadGridView gvCataloguePositions;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip6;

        /// <summary>
        /// The first of many container-and-panel groups. Each RadSplitContainer field comes with
        /// the SplitPanel fields that carry the same area name.
        /// </summary>
        private RadSplitContainer splitContainerRootElementsLeft;
        private SplitPanel panelRootElementsGrid;
        private SplitPanel panelRootElementsInfo;
        #region Element / Positions

        private RadSplitContainer splitContainerRootElementPositions;
        private SplitPanel splitPanel3;
        private SplitPanel spCatalogueElementPositionsInfo;
        /// <summary>
        /// The root element position factor is spread over three controls: this label, the
        /// CalcTextBox tbRootElementPositionFactor and the button btRootElementPositionFactor. The
        /// project element position view has a matching trio.
        /// </summary>
        private RadLabel lRootElementPositionFactor;
        private RadButton btRootElementPositionInsertFromRootPositions;
        /// <summary>
        /// Delete, move-down, move-up and replace buttons for root element positions. The project
        /// element positions view has its own move-down and move-up buttons further down.
        /// </summary>
        private RadButton btRootElementPositionDelete;
        private RadButton btRootElementPositionMoveDown;
        private RadButton btRootElementPositionMoveUp;
        private RadButton btRootElementPositionReplace;
        private RadSplitContainer splitContainerRootElementsData;
        private SplitPanel splitPanel5;
        private SplitPanel splitPanel6;
        /// <summary>
        /// Part of one of three search pairs, each made of a text box and a clear button. The pairs
        /// are tbRootElementSearch with btRootElementClearSearchBox, tbRootPositionSearch with
        /// btRootPositionClearSearchBox, and tbProjectElementSearch with
        /// btProjectElementsClearSearchBox.
        /// </summary>
        private RadTextBox tbRootElementSearch;
        private RadButton btRootElementPhoto;
        #endregion
        /// <summary>
        /// A ribbon group for sums. The sum-related elements declared later, tbSumPriceTotal,
        /// cbShowPriceTotalWithDiscount and tbProjectDiscountValue, are RadTextBoxElement and
        /// RadCheckBoxElement items suited to ribbon hosting.
        /// </summary>
        private RadRibbonBarGroup rbGroupOffer_Sum;

        private RadSplitContainer splitContainerProjectElements;
        private SplitPanel splitPanel7;
        private RadSplitContainer splitContainerProjectElementsLeft;
        private SplitPanel panelPrjElementsGrid;
        private SplitPanel panelPrjElementsInfo;
        private SplitPanel splitPanel8;
        /// <summary>
        /// The language group. Three language buttons are declared in this class:
        /// btLanguageEnglish, btLangaugeGerman and btLanguageGreek.
        /// </summary>
        private RadRibbonBarGroup rbGroupLanguage;
        private RadRibbonBarButtonGroup rbButtonGroupLanguage;
        private RadButtonElement btLanguageEnglish;
        private RadButtonElement btLangaugeGerman;

        private RadSplitContainer splitContainerRootElementPositionsTop;
        private RadLabel lRootElementName;
        private SplitPanel splitPanel12;
        private SplitPanel panelRootElementPosGrid;
        private RadSplitContainer splitContainerRootPositions;
        private SplitPanel splitPanel11;
        /// <summary>
        /// Four of the five RadStatusStrip fields whose names end in ColorStrip. The fifth,
        /// ssRootPositionsColorStrip, is declared further down.
        /// </summary>
        private RadStatusStrip ssProjectElementsColorStrip;
        private RadStatusStrip ssProjectElementPositionsColorStrip;
        private RadStatusStrip ssRootElementsColorStrip;
        private RadStatusStrip ssRootElementPositionsColorStrip;
        private RadSplitContainer splitContainerRootElementPositionsMain;
        private SplitPanel splitPanel15;
        private SplitPanel splitPanel16;
        private RadButton btRootElementClearSearchBox;
        private RadSplitContainer radSplitContainer1;
        private SplitPanel splitPanel17;
        private RadButton btRootElementsSearchByCategory;
        private SplitPanel splitPanel18;
        private RadLabel lRootElementPositionUnit;
        private RadLabel lRootElementPositionCategory;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup6;
        /// <summary>
        /// A ribbon group with one button, btResetUILayout. It sits beside the window-layout fields
        /// QCMainWindowRestorer and splitterSettings declared at the top.
        /// </summary>
        private RadRibbonBarGroup rbGroupInterfaceLayout;
        private RadRibbonBarButtonGroup rbButtonGroupInterfaceLayout;
        private RadButtonElement btResetUILayout;
        private RadRibbonBarGroup radRibbonBarGroup4;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup4;

        private SplitPanel splitPanel14;

        private RadStatusStrip ssRootPositionsColorStrip;
        private RadSplitContainer radSplitContainer5;
        private SplitPanel splitPanel21;
        private RadButton btRootPositionClearSearchBox;
        private RadTextBox tbRootPositionSearch;
        private SplitPanel splitPanel22;
        private RadSplitContainer splitContainerRootPosLeft;
        private SplitPanel panelRootPosGrid;
        private SplitPanel panelRootPosInfo;
        /// <summary>
        /// A separate button for the root position number, next to the root position search box and
        /// grid panels.
        /// </summary>
        private RadButton btRootPositionChangePosNr;
        private RadSplitContainer splitContainerProjectElementPositions;
        private SplitPanel spProjectElementPositionsLeft;
        private RadSplitContainer splitContainerProjectElementPositionsLeft;
        private SplitPanel splitPanel25;
        private SplitPanel panelPrjElementPositionsGrid;
        private SplitPanel splitPanel24;
        /// <summary>
        /// Move buttons for project element positions, paired with
        /// btProjectElementPositionInsertRootPosition, which sits next to them.
        /// </summary>
        private RadButton btProjectElementPositionMoveDown;
        private RadButton btProjectElementPositionMoveUp;
        private RadButton btProjectElementPositionInsertRootPosition;

        private RadSplitContainer splitContainerProjectElementsMain;
        private SplitPanel splitPanel27;
        private RadButton btProjectElementsClearSearchBox;
        private RadTextBox tbProjectElementSearch;
        private SplitPanel splitPanel28;
        /// <summary>
        /// The description overview tool window. Its content is split between a RadTextBoxControl
        /// for texts and a RadListView for images.
        /// </summary>
        private Telerik.WinControls.UI.Docking.ToolWindow winDescriptionOverview;
        private RadSplitContainer splitContainerDescriptionOverviewMain;
        private SplitPanel splitPanel29;
        private RadStatusStrip ssDescriptionOverview;
        private RadButton btDescriptionsAttributes;
        /// <summary>
        /// A RadSplitButtonElement is a ribbon element with a main action and a drop-down part. It
        /// is declared here without any menu items of its own.
        /// </summary>
        private RadSplitButtonElement btChooseVisibleWindows;
        private RadTextBoxControl tbDescriptionTexts;
        private RadListView lvDescriptionImages;
        private RadTextBoxControl tbRootPositionsText;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup8;
        private RadRibbonBarGroup radRibbonBarGroup5;
        /// <summary>
        /// Three BackstageViewPage fields, each paired by name with a BackstageTabItem (Settings,
        /// Info, Activation) and a hosted control: SettingsCtrl, InfoCtrl or ActivationCtrl.
        /// </summary>
        private BackstageViewPage backstageViewPage2;
        private SettingsCtrl QCSettings;
        private BackstageViewPage backstageViewPage1;
        private BackstageTabItem tabBackStageSettings;
        private BackstageTabItem tabBackStageInfo;
        /// <summary>
        /// Three favourite buttons: set, go to, and btProjectElementsMoveToFavorite. The last is
        /// spelled "Favorite" while the others use "Favourite".
        /// </summary>
        private RadButton btProjectElementsSetFavourite;
        private RadButton btProjectElementsGotoFavourite;
        private RadButton btProjectElementMoveDown;
        private RadButton btProjectElementMoveUp;
        /// <summary>
        /// A RadSplitButton that holds the three RadMenuItem fields after it, for toggle,
        /// collapse-all and expand-all grouping. The project elements and root positions have
        /// similar grouping split buttons.
        /// </summary>
        private RadSplitButton btRootElementGrouping;
        private RadMenuItem miRootElementGroupToggle;
        private RadMenuItem miRootElementGroupCollapseAll;
        private RadMenuItem miRootElementGroupExpandAll;
        private RadPanel radPanel1;
        private RadLabel lProjectElementName;
        private SplitPanel spProjectElementPositionsInfo;
        /// <summary>
        /// CalcTextBox is the QCRadUI type also used for tbRootElementPositionFactor. It is not a
        /// Telerik RadTextBox.
        /// </summary>
        private CalcTextBox tbProjectElementPositionFactor;
        private RadLabel lProjectElementPositionFactor;
        private RadLabelElement lStatusProjectTotal;
        private RadButton btRootElementDescriptions;
        private RadButton btProjectElementDescriptions;
        private RadButton btProjectElementPositionFactor;
        private RadButton btRootElementPositionFactor;
        /// <summary>
        /// A RadCheckBox for whether a project element is optional. Its state is independent of the
        /// radio buttons that follow.
        /// </summary>
        private RadCheckBox cbProjectElementIsOptional;
        private RadTextBoxControl tbProjectElementText;
        /// <summary>
        /// Two radio buttons, calc-shown and text-shown, declared next to the project element text
        /// box tbProjectElementText.
        /// </summary>
        private RadRadioButton rbProjectElementCalcShown;
        private RadRadioButton rbProjectElementTextShown;
        private RadButton btProjectElementMoveToPosition;
        private RadButton btProjectElementMoveLast;
        private RadButton btProjectElementMoveFirst;
        private RadTextBoxControl tbProjectElementPositionLongText;
        private RadLabel lProjectElementPositionBuildingStep;
        private RadLabel lRootElementPositionBuildingStep;
        private CalcTextBox tbRootElementPositionFactor;
        private RadButton btProjectElementsMoveToFavorite;
        /// <summary>
        /// Edit buttons are mostly declared in Project and Catalogue (or Root) pairs. Examples are
        /// units, classifications, price groups, product groups, building steps, additions, and the
        /// groups with LB in their names. btEditGroupsProject and btEditFlagsCatalogue have no
        /// counterpart.
        /// </summary>
        private RadButtonElement btEditGroupsProject;
        private RadButtonElement btEditAdditionsProject;
        private RadButtonElement btEditVariables;
        private RadSplitButton btRootPositionFilter;
        private RadSplitButton btProjectElementGrouping;
        private RadMenuItem miProjectElementGroupToggleGroup;
        private RadMenuItem miProjectElementGroupToggleCategory;
        private RadMenuItem miProjectElementGroupCollapseAll;
        private RadMenuItem miProjectElementGroupExpandAll;
        private RadTextBoxControl tbRootElementPositionLongText;
        private RadMenuItem miProjectElementGroupToggleGrouping;
        private RadMenuItem miRootPositionFilterInRoot;
        private RadMenuItem miRootPositionFilterInProject;
        private RadSplitButton btRootElementAttributes;
        /// <summary>
        /// The root element split button menu holds items for new, duplicate, attributes, lock,
        /// print, delete and export. The project element menus hold a similar but not identical
        /// set.
        /// </summary>
        private RadMenuItem miRootElementNew;
        private RadMenuItem miRootElementDuplicate;
        private RadSplitButton btRootElementEditPositions;
        private RadMenuItem miRootElementEditPositionsDelete;
        private RadMenuItem miRootElementEditPositionsReplace;
        private RadMenuItem miRootElementEditPositionsAddNew;
        private RadRibbonBarGroup radRibbonBarGroup8;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup5;
        private RadMenuItem miRootElementAttributes;
        private RadMenuItem miRootElementLock;
        private RadMenuItem miRootElementPrint;
        private RadMenuItem miRootElementDelete;
        /// <summary>
        /// Five sets of cost displays are declared: root element, root element position, project
        /// element, project element position and root position. Each set has a RadGroupBox, caption
        /// labels for ML, wages, other, total and hours, and RadCopyLabel value labels.
        /// </summary>
        private RadLabel lRootElementTotal;
        private RadLabel lRootElementOther;
        private RadLabel lRootElementWages;
        private RadLabel lRootElementML;
        private RadGroupBox gbRootElementCosts;
        private RadGroupBox gbRootElementPositionCosts;
        private RadLabel lRootElementPositionPriceTotal;
        private RadLabel lRootElementPositionOther;
        private RadLabel lRootElementPositionWages;
        private RadLabel lRootElementPositionML;
        /// <summary>
        /// This project-side group box is named Price, while the root-side boxes end in Costs. The
        /// labels inside follow the same ML, wages, other and total pattern.
        /// </summary>
        private RadGroupBox gbProjectElementPositionPrice;
        private RadLabel lProjectElementPositionPriceTotal;
        private RadLabel lProjectElementPositionOther;
        private RadLabel lProjectElementPositionWages;
        private RadLabel lProjectElementPositionML;
        private RadSplitButton btProjectElementAttributes;
        private RadMenuItem miProjectElementDuplicate;
        private RadMenuItem miProjectElementReplace;
        private RadSplitButton btProjectElementEdit;
        private RadMenuItem miProjectElementDelete;
        private RadMenuItem miProjectElementAttributes;
        private RadMenuItem miProjectElementChangeGroup;
        /// <summary>
        /// Value menu items for the project element: this one, miProjectElementValueSetToZero and
        /// miProjectElementValueMultiplicator, all RadMenuItem entries.
        /// </summary>
        private RadMenuItem miProjectElementValue;
        private RadGroupBox gbProjectElementPrice;
        private RadLabel lProjectElementPriceTotal;
        private RadLabel lProjectElementOther;
        private RadLabel lProjectElementWages;
        private RadLabel lProjectElementML;
        private RadGroupBox gbRootPositionCosts;
        private RadLabel lRootPositionPriceTotal;
        private RadLabel lRootPositionOther;
        private RadLabel lRootPositionWages;
        private RadLabel lRootPositionML;
        /// <summary>
        /// The attributes split buttons for project element positions and catalogue positions. Each
        /// carries replace, delete, new or duplicate items named after its own view.
        /// </summary>
        private RadSplitButton btProjectElementPositionAttributes;
        private RadMenuItem miProjectElementPositionAttributes;
        private RadMenuItem miProjectElementPositionReplace;
        private RadMenuItem miProjectElementPositionDelete;
        private RadSplitButton btCataloguePositionAttributes;
        private RadMenuItem miRootPositionAttributes;
        private RadMenuItem miRootPositionDuplicate;
        private RadMenuItem miRootPositionNew;
        private RadMenuItem miRootPositionDelete;
        private RadSplitButton btRootPositionGrouping;
        private RadMenuItem miRootPositionGroupToggle;
        private RadMenuItem miRootPositionGroupingCollapseAll;
        private RadMenuItem miRootPositionGroupingExpandAll;
        private RadTextBoxControl tbRootElementLongText;
        private RadButton btRootElementDescriptionsEdited;
        private RadMenuItem miProjectElementDefaultSorting;
        private RadRibbonBarButtonGroup rbBGProject;
        private RadButtonElement btProjectProperties;
        private RadRibbonBarButtonGroup rbBGCatalogue;
        private RadButtonElement btCatalogueProperties;
        private RadButtonElement btEditAdditionsRoot;
        private BackstageViewPage backstageViewPage3;
        private BackstageTabItem tabBackStageActivation;
        private ActivationCtrl activationCtrl1;
        private RadLabelElement lStatusVersionInfo;
        private CommandBarSeparator commandBarSeparator2;
        private RadButtonElement radButtonElement1;
        private InfoCtrl infoCtrl1;
        private RibbonTab ribbonTab1;
        private RadRibbonBarGroup radRibbonBarGroup10;
        private RadRibbonBarButtonGroup rbBGTools;
        private RadButtonElement btOpenNotes;
        private RadButtonElement btOpenCheckList;
        private RadMenuItem miRootPositionPrint;
        private CommandBarSeparator commandBarSeparator3;
        /// <summary>
        /// A RadLabelElement for the constraints-active state. The project constraints checkbox
        /// cbProjectContraintsActive, spelled that way, is declared further down.
        /// </summary>
        private RadLabelElement lConstraintsActive;
        private RadButtonElement radButtonElement2;
        private RadButtonElement radButtonElement3;
        private RadRibbonBarGroup rbGroupIOCatalogue;
        private RadRibbonBarButtonGroup rbBGIOCatalogue;
        private RadLabel lProjectElementFactorInPositionView;
        private RadRibbonBarGroup rbGroupIOEstimate;
        private RadRibbonBarButtonGroup rbBGEstimate;
        private RadButtonElement btConstrainEstimate;
        private RadButtonElement btOpenEstimate;
        private RadButtonElement btOpenReports;
        private RadButtonElement btEditBuildingstepsProject;
        /// <summary>
        /// Two RadDropDownList fields for the root element category and unit. They are separate
        /// from the read-only labels lRootElementPositionCategory and lRootElementPositionUnit.
        /// </summary>
        private RadDropDownList ddRootElementCategory;
        private RadDropDownList ddRootElementUnit;
        private Telerik.WinControls.UI.Docking.RadDock dockMain;
        private RadButton btProjectElementDescriptionUpdated;
        private RadButtonElement btSyncPositions;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup9;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup10;
        private RadButtonElement radButtonElement4;
        private RadButtonElement radButtonElement5;
        private RadButtonElement radButtonElement6;
        private RadButtonElement btEditLBGroupsProject;
        private RadButtonElement btEditBuildingstepsRoot;
        private RadButtonElement btEditLBGroupsRoot;
        private RadMenuItem miProjectElementValueSetToZero;
        private RadButtonElement btEditUnitsProject;
        private RadButtonElement btEditUnitsCatalogue;
        private RadButtonElement btImportMDB;
        private RadRibbonBarGroup rbGroupOffer_General;
        private RadRibbonBarButtonGroup rbGroupProjectSelection;
        private RadButtonElement btManageProjects;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup7;
        private RadButtonElement radButtonElement7;
        /// <summary>
        /// Three RadCheckBox fields: catalogue positions synchronize, and the active state of
        /// project and catalogue element positions.
        /// </summary>
        private RadCheckBox cbCataloguePositionsSynchronize;
        private RadCheckBox cbProjectElementPositionActive;
        private RadCheckBox cbCatalogueElementPositionActive;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup11;
        /// <summary>
        /// RadTextBoxElement and RadCheckBoxElement are element versions of the text box and check
        /// box, usable inside ribbon button groups, where full controls are not hosted.
        /// </summary>
        private RadTextBoxElement tbSumPriceTotal;
        private RadCheckBoxElement cbShowPriceTotalWithDiscount;
        private RadLabelElement lCatalogueCaption;
        private RadLabelElement lStatusCurrentCatalogue;
        private CommandBarSeparator commandBarSeparator4;
        private RadLabelElement lProjectCaption;
        private RadLabelElement lStatusCurrentProject;
        private RadTextBoxElement tbProjectDiscountValue;
        private RadLabelElement radLabelElement1;
        private RadRibbonBarButtonGroup rbbgPrjSumOptions;
        private RadRibbonBarButtonGroup rbbgProjectConstraints;
        private RadCheckBoxElement cbProjectContraintsActive;
        private RadButtonElement btPrjConstraintsRibbonBar;
        private RadRibbonBarButtonGroup rbbgDiscounts;
        private RadLabel lProjectElementPositionClassification;
        private RadLabel lCataloguePositionClassification;
        private RadButtonElement btEditClassificationsProject;
        private RadButtonElement btEditClassificationsCatalogue;
        private RadButton btProjectElementPhoto;
        private RadSplitButton btProjectElementEditPositions;
        private RadMenuItem miProjectElementEditPositions_Delete;
        private RadMenuItem miProjectElementEditPositions_Replace;
        private RadMenuItem miProjectElementEditPositions_Add;
        private RadMenuItem miRootPositionsDeleteUnused;
        private CommandBarSeparator commandBarSeparator1;
        private RadLabelElement lStatusSaving;
        /// <summary>
        /// Three dropdown-and-clear pairs: catalogue position flag, catalogue position product
        /// group and catalogue element flag. Each pair has a RadLabel caption.
        /// </summary>
        private RadDropDownList ddCataloguePositionFlag;
        private RadButton btCataloguePositionClearFlag;
        private RadButtonElement btEditFlagsCatalogue;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup12;
        private RadButtonElement btEditPriceGroupsProject;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup13;
        private RadButtonElement btEditPriceGroupsCatalogue;
        private RadButtonElement radButtonElement8;
        private RadButtonElement radButtonElement9;
        private RadButtonElement btEditProductGroupsProject;
        private RadButtonElement btEditProductGroupsCatalogue;
        private RadLabel lProductGroupCataloguePositions;
        private RadLabel lFlagCataloguePositions;
        private RadButton btCataloguePositionClearProductGroup;
        private RadDropDownList ddCataloguePositionProductGroup;
        private RadLabel lProjectElementPositionPriceGroup;
        private RadLabel lRootPositionPriceGroup;
        private RadLabel lRootElementPositionPriceGroup;
        private RadRibbonBarButtonGroup radRibbonBarButtonGroup14;
        private RadButtonElement btManagePrjCat;
        private RadLabelElement lPositionEditMode;
        private CommandBarSeparator commandBarSeparator5;
        private RadLabel lFlagCatalogueElements;
        private RadButton btCatalogueElementClearFlag;
        private RadDropDownList ddCatalogueElementFlag;
        /// <summary>
        /// Five hours labels, one per cost set. Unlike the cost values, they are plain RadLabel
        /// fields, with no RadCopyLabel partner declared.
        /// </summary>
        private RadLabel lProjectElementHours;
        private RadLabel lProjectElementPositionHours;
        private RadLabel lRootPositionHours;
        private RadLabel lRootElementHours;
        private RadLabel lRootElementPositionHours;
        private RadMenuItem miProjectElementValueMultiplicator;
        private RadRibbonBarGroup rbgManagement;
        private RadRibbonBarButtonGroup rbbgManagement;
        /// <summary>
        /// Management buttons for users and sessions, in the rbgManagement group.
        /// </summary>
        private RadButtonElement btEditUsers;
        private RadButtonElement btEditSessions;
        private RadButtonElement btCatalogueImportElements;
        private RadLabel lProjectElementsSelectedRows;
        /// <summary>
        /// A RadCopyLabel pairs with the RadLabel lProjectElementsSelectedRows and the unit label
        /// lProjectElementSelectedAmountUnit for the selected amount.
        /// </summary>
        private RadCopyLabel lProjectElementSelectedAmount;
        private RadMenuItem miProjectElementReplaceVariableWithValue;
        private RadLabel lProjectElementSelectedAmountUnit;
        private RadCopyLabel lRootElementOtherValue;
        private RadCopyLabel lRootElementWagesValue;
        private RadCopyLabel lRootElementMLValue;
        /// <summary>
        /// The root element, root element position, project element position and project element
        /// sets each have two ML value labels, Calc and Value. The other cost lines have one value
        /// label each.
        /// </summary>
        private RadCopyLabel lRootElementMLCalc;
        private RadCopyLabel lRootElementPriceTotalValue;
        private RadCopyLabel lRootElementPositionMLCalc;
        private RadCopyLabel lRootElementPositionMLValue;
        private RadCopyLabel lRootElementPositionWagesValue;
        private RadCopyLabel lRootElementPositionOtherValue;
        private RadCopyLabel lRootElementPositionPriceTotalValue;
        private RadCopyLabel lProjectElementPositionMLCalc;
        private RadCopyLabel lProjectElementPositionMLValue;
        private RadCopyLabel lProjectElementPositionWagesValue;
        private RadCopyLabel lProjectElementPositionOtherValue;
        private RadCopyLabel lProjectElementPositionPriceTotalValue;
        private RadCopyLabel lProjectElementMLCalc;
        private RadCopyLabel lProjectElementMLValue;
        private RadCopyLabel lProjectElementWagesValue;
        private RadCopyLabel lProjectElementOtherValue;
        private RadCopyLabel lProjectElementPriceTotalValue;
        private RadCopyLabel lRootPositionMLCalc;
        private RadCopyLabel lRootPositionMLValue;
        private RadCopyLabel lRootPositionWagesValue;
        private RadCopyLabel lRootPositionOtherValue;
        private RadCopyLabel lRootPositionPriceTotalValue;
        /// <summary>
        /// Two ribbon button elements; the second has a generic designer-style name.
        /// </summary>
        private RadButtonElement btStartOnlineSupport;
        private RadButtonElement radButtonElement10;
        private RadButton btProjectElementPositionDescriptions;
        private RadButton btCataloguePositionDescription;
        private RadRibbonBarGroup rbbgOperations;
        private RadRibbonBarButtonGroup rbbgOperation;
        /// <summary>
        /// The operations group has a single button, whose name refers to the value and
        /// calculation-string relationship.
        /// </summary>
        private RadButtonElement btChangeValueCalcStringRelationShip;
        private RadButtonElement btLanguageGreek;
        /// <summary>
        /// A third tool tab strip and the properties tool window. That window holds a
        /// RadSplitContainer and the ElementCtrl field elePropCtrl.
        /// </summary>
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip3;
        private Telerik.WinControls.UI.Docking.ToolWindow winProperties;
        private RadSplitContainer radSplitContainer2;
        private ElementCtrl elePropCtrl;
        /// <summary>
        /// Two radio buttons inside the gbPositionsSource group box, one for project positions and
        /// one for catalogue positions.
        /// </summary>
        private RadRadioButton rbShowProjectPositions;
        private RadRadioButton rbShowCataloguePositions;
        private RadGroupBox gbPositionsSource;
        /// <summary>
        /// Show-hidden buttons, one for the project element positions grid and one for the
        /// catalogue element positions grid.
        /// </summary>
        private RadButton btElePosPrjShowHidden;
        private RadButton btElePosCatShowHidden;
        /// <summary>
        /// Export items, one in the root element menus and one in the project element menus.
        /// </summary>
        private RadMenuItem miRootElementExport;
        private RadMenuItem miProjectElementExport;
        /// <summary>
        /// Two sync split buttons, one for project elements and one for root elements. Each holds a
        /// plain sync item and a WOVariables item.
        /// </summary>
        private RadSplitButton btProjectElementSync;
        private RadMenuItem miProjectElementSync;
        private RadMenuItem miProjectElementSyncWOVariables;
        private RadSplitButton btRootElementSync;
        private RadMenuItem miRootElementSync;
        private RadMenuItem miRootElementSyncWOVariables;
        /// <summary>
        /// The last declared field, a RadMenuItem for showing used positions only, inside the
        /// Element / Positions region that closes the field list.
        /// </summary>
        private RadMenuItem miPositionsShowUsedOnly;

        #endregion
    }
}
