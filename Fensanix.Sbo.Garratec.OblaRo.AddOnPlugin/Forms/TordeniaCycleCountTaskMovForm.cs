/*
 * Drives a form for cycle count tasks over storage locations: finding saved tasks, building a new
 * task from candidate stock lines, saving, closing and creating recount tasks. Initialize lays out
 * every control and then puts the form into find mode. From there the OK button dispatches on
 * FormMode to FindCycleCountTask, AddUpdate/SaveFormData or Close. Every read ends in
 * LoadFormData, which fills the header from a TordeniaCycleCountTaskMov, requeries the line data
 * table and calls EnableControls; CurrentCycleCountTask keeps that object for the filter,
 * navigation, refresh and recount handlers. When a search finds several tasks, the normal controls
 * are hidden and a second matrix lists them until a row is double-clicked or Cancel is pressed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using Fensanix.Foundation.Data.DbClient;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Foundation.Data.Sbo.Utilities;
using Fensanix.Foundation.Data.SqlClient;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Foundation.SboGui;
using Fensanix.Foundation.SboGui.Attributes;
using Fensanix.Foundation.SboGui.Controls;
using Fensanix.Foundation.SboGui.Controls.ComboBox;
using Fensanix.Foundation.SboGui.Controls.Matrix;
using Fensanix.Foundation.SboGui.Data;
using Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin.Definitions;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables;
using Fensanix.Sbo.Garratec.OblaRo.Providers;
using Fensanix.Foundation;

namespace Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin.Forms
{
	/// <summary>
	/// Cycle count task form definition
	/// </summary>
	[SboForm(SboFormLoadType.OnStart, TordeniaFormTypeOblaRo.BRAVETOR_CYCLE_COUNT_TASK, TordeniaMenuUIDOblaRo.MOV_CYCLE_COUNT_TASK)]
	internal partial class TordeniaCycleCountTaskMovForm : SboForm
	{
		#region Constructors
		/// <summary>
		/// Constructor (but LoadForm does access to tthe DB so dont use it in the constructor !!!)
		/// </summary>
		/// <param name="parent">Parent SBO Add-on</param>
		/// <param name="formUID">UniqueID of the form</param>
		/// <param name="parentForm">Parent form</param>
		public TordeniaCycleCountTaskMovForm(SboAddOn parent, string formUID, SboForm parentForm)
			: base(parent, formUID, parentForm)
		{
			// Left null until a task is loaded. Initialize ends by running the find-mode setup,
			// which calls NewCycleCountTask, so LoadFormData assigns a fresh object. The filter
			// and recount handlers read CurrentCycleCountTask directly, so they depend on a task
			// having been loaded first.
			CurrentCycleCountTask = null;
		}

		/// <summary>
		/// Constructor (but LoadForm does access to tthe DB so dont use it in the constructor !!!)
		/// </summary>
		/// <param name="parent">Parent SBO Add-on</param>
		/// <param name="parentForm">Parent form</param>
		public TordeniaCycleCountTaskMovForm(SboAddOn parent, SboForm parentForm)
			: base(parent, parentForm)
		{
		}
		#endregion

		#region Initialization
		/// <summary>
		/// Initializes the form.
		/// </summary>
		public override void Initialize()
		{  
            InternalSboFormObject.Settings.Enabled = true;
            base.Initialize();
            Title = "Cycle count task";
            var embeddedOriginalSize = Size;
            // The layout below is derived from this fixed size. The OK row sits 60 above the
            // bottom, which is y 440 for a height of 500, and both matrices size themselves
            // against that row.
            Size = new Size(900, 500);
            Location = new Point(400, 100);
            LocalizationKey = "Garratec.AddOn.CycleCountTaskMovForm";

            #region Global variables

            // top is the running y coordinate, and each row adds NEXT_CONTROL_HEIGHT (15).
            // rightStatic anchors the right-hand column 265 from the right edge: for a width of
            // 900 it is 635, and its edits sit at 635 + 125 = 760.
            var top = 5;
            var rightStatic = this.Width - 265;
            #endregion

            #region Dummy
            // This edit text is placed at a negative position, outside the visible area.
            // SetDummyValue writes into it before controls are enabled, disabled or hidden.
            m_dummy = Controls.Add<SboEditText>(Definitions.DUMMY_ID);
            m_dummy.Enabled = true;
            m_dummy.Location = new Point(-110, -10);
            #endregion

            #region Key buttons

            m_okButton = Controls.Add<SboButton>(Definitions.OK_BUTTON_ID);
            m_okButton.Location = new Point(Definitions.LEFT_STATIC, Size.Height - 60);
            m_okButton.Size = new Size(65, Definitions.BUTTON_HEIGHT);
            // m_okButton_Click cancels the event and handles each form mode itself, so a new mode
            // needs its own case there.
            m_okButton.Click += m_okButton_Click;            

            m_cancelButton = Controls.Add<SboButton>(Definitions.CANCEL_BUTTON_ID);
            // Right-aligned on the OK row at x = Width - (65 + 20), which is 815 for a width of
            // 900.
            m_cancelButton.Location = new Point(Width - (m_okButton.Width + 20), m_okButton.Top);
            m_cancelButton.Size = new Size(65, Definitions.BUTTON_HEIGHT);
            m_cancelButton.Click += m_cancelButton_Click;

            // Placed just right of OK at x = 10 + 65 = 75. Only EnableControls turns it on, and
            // only in OK mode when NeedsRecount finds a line whose quantities differ.
            m_recountTaskButton = Controls.Add<SboButton>(Definitions.RECOUNT_TASK_BUTTON_ID);
            m_recountTaskButton.Location = new Point(10 + m_okButton.Width, m_okButton.Top);
            m_recountTaskButton.Size = new Size(65, Definitions.BUTTON_HEIGHT);
            m_recountTaskButton.LinkTo = Definitions.OK_BUTTON_ID;
            m_recountTaskButton.Click += m_recountTaskButton_Click;
            m_recountTaskButton.Caption = "Recount";
            m_recountTaskButton.LocalizationKey = LocalizationKey + ".BtnRecountTask";
            #endregion

            #region Filter

            // Task number field in the right column. EnableControls enables it only in find mode,
            // where FindCycleCountTask parses it as the DocEntry filter; the validator rejects
            // text that is not an integer.
            m_docEntryEditText = Controls.Add<SboEditText>(Definitions.DOCENTRY_EDIT_TEXT_ID);
            m_docEntryEditText.Location = new Point(rightStatic + Definitions.OFFSET_EDIT, top);
            m_docEntryEditText.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_docEntryEditText.LinkTo = Definitions.DOCENTRY_STATIC_TEXT_ID;
            m_docEntryEditText.AffectsFormMode = true;
            m_docEntryEditText.Validate += m_integerEditText_Validate;

            m_docEntryStaticText = Controls.Add<SboStaticText>(Definitions.DOCENTRY_STATIC_TEXT_ID);
            m_docEntryStaticText.Location = new Point(rightStatic, top);
            m_docEntryStaticText.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_docEntryStaticText.LinkTo = Definitions.DOCENTRY_EDIT_TEXT_ID;
            m_docEntryStaticText.Caption = "TaskId";
            m_docEntryStaticText.LocalizationKey = LocalizationKey + ".LblTaskId";
            top += Definitions.NEXT_CONTROL_HEIGHT;


            // Starts disabled. Each LoadFormData refills its O and C entries through
            // SetDocStatusComboBoxValidValues, and SaveFormData closes a saved task when C is
            // selected here.
            m_statusComboBox = Controls.Add<SboComboBox>(Definitions.STATUS_COMBO_BOX_ID);
            m_statusComboBox.Location = new Point(rightStatic + Definitions.OFFSET_EDIT, top);
            m_statusComboBox.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_statusComboBox.LinkTo = Definitions.DOCENTRY_EDIT_TEXT_ID;
            m_statusComboBox.AffectsFormMode = true;
            m_statusComboBox.Enabled = false;
            m_statusComboBox.DisplayValidValueDescription = true;


            m_statusStaticText = Controls.Add<SboStaticText>(Definitions.STATUS_STATIC_TEXT_ID);
            m_statusStaticText.Location = new Point(rightStatic, top);
            m_statusStaticText.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_statusStaticText.LinkTo = Definitions.STATUS_COMBO_BOX_ID;
            m_statusStaticText.Caption = "Status";
            m_statusStaticText.LocalizationKey = LocalizationKey + ".LblStatus";
            top += Definitions.NEXT_CONTROL_HEIGHT;

            // The 44-high remarks box starts on the right at the same top as the location row (y
            // 35). The left and centre rows below it keep advancing while it occupies the right
            // column.
            m_remarksMultiLineEditText = Controls.Add<SboMultiLineEditText>(Definitions.REMARKS_MULTILINE_EDIT_TEXT_ID);
            m_remarksMultiLineEditText.Location = new Point(rightStatic + Definitions.OFFSET_EDIT, top);
            m_remarksMultiLineEditText.Size = new Size(Definitions.EDIT_WIDTH, 44);
            m_remarksMultiLineEditText.LinkTo = Definitions.PRINCIPAL_NAME_EDIT_TEXT_ID;
            m_remarksMultiLineEditText.AffectsFormMode = true;
            m_remarksMultiLineEditText.Enabled = true;


            m_remarksStaticText = Controls.Add<SboStaticText>(Definitions.REMARKS_STATIC_TEXT_ID);
            m_remarksStaticText.Location = new Point(rightStatic, top);
            m_remarksStaticText.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_remarksStaticText.LinkTo = Definitions.REMARKS_MULTILINE_EDIT_TEXT_ID;
            m_remarksStaticText.Caption = "Remarks";
            m_remarksStaticText.LocalizationKey = LocalizationKey + ".LblRemarks";

            // 1 st col

            m_fromLocationEditText = Controls.Add<SboEditText>(Definitions.FROM_LOCATION_EDIT_TEXT_ID);
            // The From and To location fields receive formatted searches that AddFormattedSearch
            // registers under these control IDs. EnableControls makes both editable only in add
            // and find modes.
            m_fromLocationEditText.Location = new Point(Definitions.LEFT_EDIT, top);
            m_fromLocationEditText.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_fromLocationEditText.LinkTo = Definitions.FROM_LOCATION_STATIC_TEXT_ID;


            m_fromLocationStaticText = Controls.Add<SboStaticText>(Definitions.FROM_LOCATION_STATIC_TEXT_ID);
            m_fromLocationStaticText.Location = new Point(Definitions.LEFT_STATIC, top);
            m_fromLocationStaticText.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_fromLocationStaticText.LinkTo = Definitions.FROM_LOCATION_EDIT_TEXT_ID;
            m_fromLocationStaticText.Caption = "Location";
            m_fromLocationStaticText.LocalizationKey = LocalizationKey + ".LblLocation";

            // 2 nd col


            m_toLocationEditText = Controls.Add<SboEditText>(Definitions.TO_LOCATION_EDIT_TEXT_ID);
            m_toLocationEditText.Location = new Point(Definitions.CENTER_EDIT, top);
            m_toLocationEditText.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_toLocationEditText.LinkTo = Definitions.FROM_LOCATION_STATIC_TEXT_ID;

            m_toLocationStaticText = Controls.Add<SboStaticText>(Definitions.TO_LOCATION_STATIC_TEXT_ID);
            m_toLocationStaticText.Location = new Point(Definitions.CENTER_STATIC, top);
            m_toLocationStaticText.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_toLocationStaticText.Caption = "To";
            m_toLocationStaticText.LocalizationKey = LocalizationKey + ".LblToLocation";
            m_toLocationStaticText.LinkTo = Definitions.TO_LOCATION_EDIT_TEXT_ID;
            top += Definitions.NEXT_CONTROL_HEIGHT;

            #region Choose from lists

            // 1st col

            m_principalIDEditText = Controls.Add<SboEditText>(Definitions.PRINCIPALID_EDIT_TEXT_ID);
            // AffectsFormMode is off, so choosing a principal does not change the form mode on its
            // own. The ChooseFromList handler moves OK mode to update mode explicitly.
            m_principalIDEditText.Location = new Point(Definitions.LEFT_EDIT, top);
            m_principalIDEditText.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_principalIDEditText.LinkTo = Definitions.PRINCIPALID_STATIC_TEXT_ID;
            m_principalIDEditText.AffectsFormMode = false;

            // The edit is bound to a user data source of length 15 and to a business-partner
            // choose-from-list keyed on CardCode. The handler writes the chosen code into the data
            // source rather than into the edit text.
            m_principalIDDataSource = UserDataSources.Add(Definitions.PRINCIPALID_DATA_SOURCE_ID, 15);
            m_principalIDChooseFromList = ChooseFromLists.Add(Definitions.PRINCIPAL_ID_CHOOSE_FROM_LIST_ID, SboBusinessObjectType.BoBusinessPartners, false);
            m_principalIDEditText.BindToUserDataSource(Definitions.PRINCIPALID_DATA_SOURCE_ID);
            m_principalIDEditText.SetChooseFromList(Definitions.PRINCIPAL_ID_CHOOSE_FROM_LIST_ID, "CardCode");
            m_principalIDEditText.ChooseFromList += m_principalIDEditText_ChooseFromList;


            m_principalIDStaticText = Controls.Add<SboStaticText>(Definitions.PRINCIPALID_STATIC_TEXT_ID);
            m_principalIDStaticText.Location = new Point(Definitions.LEFT_STATIC, top);
            m_principalIDStaticText.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_principalIDStaticText.LinkTo = Definitions.PRINCIPALID_EDIT_TEXT_ID;
            m_principalIDStaticText.Caption = "Principal ID";
            m_principalIDStaticText.LocalizationKey = LocalizationKey + ".LblPrincipalID";

            m_principalIDLinkedButton = Controls.Add<SboLinkedButton>(Definitions.PRINCIPALID_LINKED_BUTTON_ID);
            m_principalIDLinkedButton.Location = new Point(Definitions.LEFT_EDIT - 15, top);
            m_principalIDLinkedButton.LinkedBusinessObject = SboBusinessObjectType.BoBusinessPartners;
            m_principalIDLinkedButton.LinkTo = Definitions.PRINCIPALID_EDIT_TEXT_ID;
            m_principalIDLinkedButton.Size = new Size(9, 9);
            m_principalIDLinkedButton.Enabled = true;
            top += Definitions.NEXT_CONTROL_HEIGHT;

            // Display only. LoadFormData fills it through GetCustomerName, and the
            // choose-from-list handler fills it from the selected name.
            m_principalNameEditText = Controls.Add<SboEditText>(Definitions.PRINCIPAL_NAME_EDIT_TEXT_ID);
            m_principalNameEditText.Location = new Point(Definitions.LEFT_EDIT, top);
            m_principalNameEditText.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_principalNameEditText.LinkTo = Definitions.PRINCIPALID_STATIC_TEXT_ID;
            m_principalNameEditText.AffectsFormMode = false;
            m_principalNameEditText.Enabled = false;

            m_principalNameStaticText = Controls.Add<SboStaticText>(Definitions.PRINCIPAL_NAME_STATIC_TEXT_ID);
            m_principalNameStaticText.Location = new Point(Definitions.LEFT_STATIC, top);
            m_principalNameStaticText.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_principalNameStaticText.LinkTo = Definitions.PRINCIPAL_NAME_EDIT_TEXT_ID;
            m_principalNameStaticText.Caption = "Name";
            m_principalNameStaticText.LocalizationKey = LocalizationKey + ".LblPrincipalName";
            top += Definitions.NEXT_CONTROL_HEIGHT;

            // Display only. It shows TaskVersion, which the recount button raises by one for each
            // new recount task.
            m_versionEditText = Controls.Add<SboEditText>(Definitions.VERSION_EDIT_TEXT_ID);
            m_versionEditText.Location = new Point(Definitions.LEFT_EDIT, top);
            m_versionEditText.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_versionEditText.LinkTo = Definitions.VERSION_STATIC_TEXT_ID;
            m_versionEditText.Enabled = false;

            m_versionStaticText = Controls.Add<SboStaticText>(Definitions.VERSION_STATIC_TEXT_ID);
            m_versionStaticText.Location = new Point(Definitions.LEFT_STATIC, top);
            m_versionStaticText.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_versionStaticText.LinkTo = Definitions.VERSION_EDIT_TEXT_ID;
            m_versionStaticText.Caption = "Version";
            m_versionStaticText.LocalizationKey = LocalizationKey + ".LblVersion";

            top += Definitions.NEXT_CONTROL_HEIGHT;

            // 1 col

            m_fromTimeEditText = Controls.Add<SboEditText>(Definitions.FROM_TIME_EDIT_TEXT_ID);
            m_fromTimeEditText.Location = new Point(Definitions.LEFT_EDIT, top);
            m_fromTimeEditText.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_fromTimeEditText.LinkTo = Definitions.FROM_TIME_STATIC_TEXT_ID;
            // Both time fields take up to four digits, read as whole hours or as hour and minutes;
            // see m_integerEditText_ValidateTime and ToHourMinutes.
            m_fromTimeEditText.Validate += m_integerEditText_ValidateTime;


            m_fromTimeStaticText = Controls.Add<SboStaticText>(Definitions.FROM_TIME_STATIC_TEXT_ID);
            m_fromTimeStaticText.Location = new Point(Definitions.LEFT_STATIC, top);
            m_fromTimeStaticText.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_fromTimeStaticText.LinkTo = Definitions.FROM_TIME_EDIT_TEXT_ID;
            m_fromTimeStaticText.Caption = "Time";
            m_fromTimeStaticText.LocalizationKey = LocalizationKey + ".LblTime";

            // 2 col



            m_toTimeEditText = Controls.Add<SboEditText>(Definitions.TO_TIME_EDIT_TEXT_ID);
            m_toTimeEditText.Location = new Point(Definitions.CENTER_EDIT, top);
            m_toTimeEditText.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_toTimeEditText.LinkTo = Definitions.FROM_TIME_STATIC_TEXT_ID;
            m_toTimeEditText.Validate += m_integerEditText_ValidateTime;

            m_toTimeStaticText = Controls.Add<SboStaticText>(Definitions.TO_TIME_STATIC_TEXT_ID);
            m_toTimeStaticText.Location = new Point(Definitions.CENTER_STATIC, top);
            m_toTimeStaticText.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_toTimeStaticText.Caption = "To";
            m_toTimeStaticText.LocalizationKey = LocalizationKey + ".LblToTime";
            m_toTimeStaticText.LinkTo = Definitions.TO_TIME_EDIT_TEXT_ID;
            top += Definitions.NEXT_CONTROL_HEIGHT;

            // 1 col

            m_todaysPickedStockCheckbox = Controls.Add<SboCheckBox>(Definitions.TODAYS_PICKEDSTOCK_CHECK_BOX_ID);
            m_todaysPickedStockCheckbox.Location = new Point(Definitions.LEFT_EDIT, top);
            m_todaysPickedStockCheckbox.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_todaysPickedStockCheckbox.AffectsFormMode = true;
            m_todaysPickedStockCheckbox.Enabled = true;
            m_todaysPickedStockCheckbox.Caption = "Todays picked stock";
            m_todaysPickedStockCheckbox.LocalizationKey = LocalizationKey + ".LblTodayPickedStock";
            // Bound to a string user data source. Its checked state decides, in the filter button
            // and in the header double-click, whether lines come from the today-picked query or
            // the general query.
            UserDataSources.Add(Definitions.TODAYS_PICKEDSTOCK_DATA_SOURCE_ID, SboUserDataSourceDataType.dst_String);
            m_todaysPickedStockCheckbox.BindToDataSource("", Definitions.TODAYS_PICKEDSTOCK_DATA_SOURCE_ID);

            top += Definitions.NEXT_CONTROL_HEIGHT;


            m_showOnlyDifferencesStockCheckbox = Controls.Add<SboCheckBox>(Definitions.SHOW_DIFFERENCES_CHECK_BOX_ID);
            m_showOnlyDifferencesStockCheckbox.Location = new Point(Definitions.LEFT_EDIT, top);
            m_showOnlyDifferencesStockCheckbox.Size = new Size(Definitions.EDIT_WIDTH, 14);
            m_showOnlyDifferencesStockCheckbox.AffectsFormMode = true;
            m_showOnlyDifferencesStockCheckbox.Enabled = true;
            // Starts unchecked. EnableControls enables it only for a loaded task (neither add nor
            // find mode) and hides it in find mode.
            m_showOnlyDifferencesStockCheckbox.Checked = false;
            m_showOnlyDifferencesStockCheckbox.Caption = "Show differences";
            m_showOnlyDifferencesStockCheckbox.LocalizationKey = LocalizationKey + ".LblShowDifferences";
            UserDataSources.Add(Definitions.SHOW_DIFFERENCES_DATA_SOURCE_ID, SboUserDataSourceDataType.dst_String);
            top += Definitions.NEXT_CONTROL_HEIGHT;

            #endregion

            #region Additional buttons

            m_filterButton = Controls.Add<SboButton>(Definitions.FILTER_BUTTON_ID);
            m_filterButton.Location = new Point(Definitions.CENTER_EDIT, top);
            m_filterButton.Size = new Size(Definitions.STATIC_WIDTH, 14);
            m_filterButton.Click += m_filterButton_Click;
            m_filterButton.Caption = "Filter";
            m_filterButton.LocalizationKey = LocalizationKey + ".BtnFilter";
            // Three rows of space are left below the filter button. At this point top has reached
            // 140, so the task lines matrix starts at y 185.
            top += Definitions.NEXT_CONTROL_HEIGHT * 3;
            #endregion

            #endregion

            #region Task lines

            // The line queries fill this table. BindDataTable maps its columns by name (Checked,
            // LineNum, ...) onto the matrix columns, and SaveFormData reads the same names from
            // its rows.
            m_taskLinesDataTable = DataTables.Add(Definitions.TASK_LINES_DATA_TABLE_ID);

            m_taskLinesMatrix = Controls.Add<SboMatrix>(Definitions.TASK_LINES_MATRIX_ID);
            m_taskLinesMatrix.Location = new Point(Definitions.LEFT_STATIC, top);
            // The height works out to the OK button's top minus top minus 15. With OK at 440 and
            // top at 185 that is 440 - 185 - 15 = 240, which leaves one row above the buttons.
            m_taskLinesMatrix.Size = new Size(Width - Definitions.LEFT_STATIC * 2, Height - top - Definitions.NEXT_CONTROL_HEIGHT - (Height - m_okButton.Location.Y));
            m_taskLinesMatrix.SelectionMode = SboMatrixSelectionMode.ssmSingleSelection;
            m_taskLinesMatrix.LocalizationKey = LocalizationKey + ".TaskLineMatrix";
            m_taskLinesMatrix.AffectsFormMode = false;
            m_taskLinesMatrix.LinkPressed += m_taskLinesMatrix_LinkPressed;
            // Double-clicking the header row toggles the check state of all lines; see
            // m_taskLinesMatrix_DoubleClick.
            m_taskLinesMatrix.DoubleClick += m_taskLinesMatrix_DoubleClick;

            m_taskLinesMatrixLineNumColumn = m_taskLinesMatrix.Columns.Add<SboMatrixEditTextColumn>(Definitions.TASK_LINES_MATRIX_LINE_NUMBER_COLUMN_ID);
            m_taskLinesMatrixLineNumColumn.Title = "#";
            m_taskLinesMatrixLineNumColumn.Width = 30;
            m_taskLinesMatrixLineNumColumn.Editable = false;
            m_taskLinesMatrixLineNumColumn.RightJustified = false;

            // The only editable column, and only while EnableControls sees add mode. Rows ticked
            // here are the ones SaveFormData turns into task lines.
            m_taskLinesMatrixCheckBoxColumn = m_taskLinesMatrix.Columns.Add<SboMatrixCheckBoxColumn>(Definitions.TASK_LINES_MATRIX_CHECKBOX_COLUMN_ID);
            m_taskLinesMatrixCheckBoxColumn.Title = "";
            m_taskLinesMatrixCheckBoxColumn.Width = 30;
            m_taskLinesMatrixCheckBoxColumn.Editable = true;
            m_taskLinesMatrixCheckBoxColumn.RightJustified = false;

            m_taskLinesMatrixLocationCodeColumn = m_taskLinesMatrix.Columns.Add<SboMatrixEditTextColumn>(Definitions.TASK_LINES_MATRIX_LOCATION_CODE_COLUMN_ID);
            m_taskLinesMatrixLocationCodeColumn.Title = "Location";
            m_taskLinesMatrixLocationCodeColumn.Width = 100;
            m_taskLinesMatrixLocationCodeColumn.Editable = false;
            m_taskLinesMatrixLocationCodeColumn.RightJustified = false;

            m_taskLinesMatrixLinkItemCodeColumn = m_taskLinesMatrix.Columns.Add<SboMatrixLinkedButtonColumn>(Definitions.TASK_LINES_MATRIX_LINK_ITEM_CODE_COLUMN_ID);
            m_taskLinesMatrixLinkItemCodeColumn.Title = "Item code";
            m_taskLinesMatrixLinkItemCodeColumn.Width = 100;
            m_taskLinesMatrixLinkItemCodeColumn.Editable = false;
            m_taskLinesMatrixLinkItemCodeColumn.RightJustified = false;

            m_taskLinesMatrixItemNameColumn = m_taskLinesMatrix.Columns.Add<SboMatrixEditTextColumn>(Definitions.TASK_LINES_MATRIX_ITEM_NAME_COLUMN_ID);
            m_taskLinesMatrixItemNameColumn.Title = "Item name";
            m_taskLinesMatrixItemNameColumn.Width = 120;
            m_taskLinesMatrixItemNameColumn.Editable = false;
            m_taskLinesMatrixItemNameColumn.RightJustified = false;

            m_taskLinesMatrixBatchNumberColumn = m_taskLinesMatrix.Columns.Add<SboMatrixEditTextColumn>(Definitions.TASK_LINES_MATRIX_BATCHNUMBER_COLUMN_ID);
            m_taskLinesMatrixBatchNumberColumn.Title = "BatchNumber";
            m_taskLinesMatrixBatchNumberColumn.Width = 120;
            m_taskLinesMatrixBatchNumberColumn.Editable = false;
            m_taskLinesMatrixBatchNumberColumn.RightJustified = false;

            m_taskLinesMatrixExpiryDateColumn = m_taskLinesMatrix.Columns.Add<SboMatrixEditTextColumn>(Definitions.TASK_LINES_MATRIX_EXPIRY_DATE_COLUMN_ID);
            m_taskLinesMatrixExpiryDateColumn.Title = "Expiry date";
            m_taskLinesMatrixExpiryDateColumn.Width = 120;
            m_taskLinesMatrixExpiryDateColumn.Editable = false;
            m_taskLinesMatrixExpiryDateColumn.RightJustified = false;

            // Hidden column that carries the item transactional key from the query. SaveFormData
            // reads the key from the data table and stores it only when it is not "0".
            m_taskLinesMatrixItriKeyColumn = m_taskLinesMatrix.Columns.Add<SboMatrixEditTextColumn>(Definitions.TASK_LINES_MATRIX_ITRI_KEY_COLUMN_ID);
            m_taskLinesMatrixItriKeyColumn.Title = "ItemTransactionalKey";
            m_taskLinesMatrixItriKeyColumn.Width = 50;
            m_taskLinesMatrixItriKeyColumn.Visible = false;
            m_taskLinesMatrixItriKeyColumn.RightJustified = false;

            m_taskLinesMatrixCountedQuantityColumn = m_taskLinesMatrix.Columns.Add<SboMatrixEditTextColumn>(Definitions.TASK_LINES_MATRIX_COUNTED_QUANTITY_COLUMN_ID);
            m_taskLinesMatrixCountedQuantityColumn.Title = "Counted";
            m_taskLinesMatrixCountedQuantityColumn.Width = 100;
            m_taskLinesMatrixCountedQuantityColumn.Editable = false;
            m_taskLinesMatrixCountedQuantityColumn.RightJustified = true;

            m_taskLinesMatrixQuantityOnLocationColumn = m_taskLinesMatrix.Columns.Add<SboMatrixEditTextColumn>(Definitions.TASK_LINES_MATRIX_QUANTITY_ON_LOCATION_COLUMN_ID);
            m_taskLinesMatrixQuantityOnLocationColumn.Title = "On location";
            m_taskLinesMatrixQuantityOnLocationColumn.Width = 100;
            m_taskLinesMatrixQuantityOnLocationColumn.Editable = false;
            m_taskLinesMatrixQuantityOnLocationColumn.RightJustified = true;

            // The difference is shown as the query returns it. Lines saved from the table
            // recompute it as QtyOnLocation - Counted.
            m_taskLinesMatrixDifferenceColumn = m_taskLinesMatrix.Columns.Add<SboMatrixEditTextColumn>(Definitions.TASK_LINES_MATRIX_DIFFERENCE_COLUMN_ID);
            m_taskLinesMatrixDifferenceColumn.Title = "Difference";
            m_taskLinesMatrixDifferenceColumn.Width = 100;
            m_taskLinesMatrixDifferenceColumn.Editable = false;
            m_taskLinesMatrixDifferenceColumn.RightJustified = true;
            #endregion

            #region Choose from list pump

            // The list matrix reuses the same area starting at y 15, so its height is 440 - 15 -
            // 15 = 410. It starts hidden and is shown only by StartChooseFromListMode, through
            // SwitchVisibilityOfControls.
            top = Definitions.NEXT_CONTROL_HEIGHT;
            m_chooseFromListDataTable = DataTables.Add(Definitions.CHOOSE_FROM_LIST_DATA_TABLE_ID);

            m_chooseFromListMatrix = Controls.Add<SboMatrix>(Definitions.CHOOSE_FROM_LIST_MATRIX_ID);
            m_chooseFromListMatrix.Location = new Point(Definitions.LEFT_STATIC, top);
            m_chooseFromListMatrix.Size = new Size(Width - Definitions.LEFT_STATIC * 2, Height - top - Definitions.NEXT_CONTROL_HEIGHT - (Height - m_okButton.Location.Y));
            m_chooseFromListMatrix.SelectionMode = SboMatrixSelectionMode.ssmSingleSelection;
            m_chooseFromListMatrix.LocalizationKey = LocalizationKey + ".ChooseFromListMatrix";
            m_chooseFromListMatrix.AffectsFormMode = false;
            m_chooseFromListMatrix.Visible = false;
            m_chooseFromListMatrix.Click += m_chooseFromListMatrix_Click;
            m_chooseFromListMatrix.DoubleClick += m_chooseFromListMatrix_DoubleClick;

            // The order of these names fixes the visible column IDs PMXMF_01 to PMXMF_09. The list
            // is also passed to GetQueryFindCycleCountTask as the columns to select.
            m_chooseFromListSelectColumns.Add("DocEntry");
            m_chooseFromListSelectColumns.Add("DocStatus");
            m_chooseFromListSelectColumns.Add("FromLocation");
            m_chooseFromListSelectColumns.Add("ToLocation");
            m_chooseFromListSelectColumns.Add("PrincipalID");
            m_chooseFromListSelectColumns.Add("TodaysPickedStock");
            m_chooseFromListSelectColumns.Add("Remarks");
            m_chooseFromListSelectColumns.Add("ShowOnlyDifferences");
            m_chooseFromListSelectColumns.Add("Version");

            {
                // Add one hidden column
                var col = m_chooseFromListMatrix.Columns.Add<SboMatrixEditTextColumn>(Definitions.CHOOSE_FROM_LIST_MATRIX_COLUMN_ID_PREFIX + "00");
                // Column PMXMF_00 has zero width and is hidden. StartChooseFromListMode binds it
                // to the data table's first column, and the double-click handler reads the
                // DocEntry from it.
                col.Title = "#";
                col.Width = 0;
                col.Editable = false;
                col.RightJustified = false;
                col.Visible = false;
            }

            for (int i = 0; i < m_chooseFromListSelectColumns.Count; ++i)
            {
                // The format pads to two digits: i = 0 gives PMXMF_01 and i = 8 gives PMXMF_09,
                // matching position i + 1 in the data table.
                var columnId = $"{Definitions.CHOOSE_FROM_LIST_MATRIX_COLUMN_ID_PREFIX}{i + 1:00}";
                var col = m_chooseFromListMatrix.Columns.Add<SboMatrixEditTextColumn>(columnId);
                col.Title = m_chooseFromListSelectColumns[i];
                col.Width = 80;
                col.Editable = false;
                col.RightJustified = false;
            }

            #endregion

            #region Enable all menus that we use

            // These menus are enabled once here. SwitchVisibilityOfControls disables the first
            // five again while the task list is shown and re-enables them afterwards.
            EnableMenu("1290"); // first record
            EnableMenu("1289"); // previous record
            EnableMenu("1288"); // next record
            EnableMenu("1291"); // last record
            EnableMenu("1282"); // add
            EnableMenu("1281"); // find
            EnableMenu("1304"); // refresh

            #endregion

            #region after initalization define the default mode for the form

            // Runs the find handler's before-action path directly, so the form opens in find mode
            // with an empty task. AddFormattedSearch then writes the location searches to the
            // database on every initialization.
            OnFindPressed(true);
            AddFormattedSearch();
            #endregion
        }
        
        /// <summary>
        /// Sets the document status combo box valid values.
        /// </summary>
        /// <param name="setValue">The document status value.</param>
        private void SetDocStatusComboBoxValidValues(string setValue)
        {
            // The valid values are rebuilt on each call, so the entries never pile up. A null or
            // blank setValue leaves nothing selected, which gives find mode an empty status
            // filter.
            m_statusComboBox.Clear();
            m_statusComboBox.ValidValues.AddLocalizedDescription("O", "TordeniaDocumentStatus.O", Parent.ScreenLocalizer, "Open");
            m_statusComboBox.ValidValues.AddLocalizedDescription("C", "TordeniaDocumentStatus.C", Parent.ScreenLocalizer, "Closed");

            if (!string.IsNullOrWhiteSpace(setValue))
            {
                m_statusComboBox.SetSelection(setValue);
            }
        }

        private void AddFormattedSearch()
        {
            // The user query lookup and both formatted-search writes share one transaction scope.
            // If any call throws, Complete is never reached.
            using (var scope = TordeniaDbConnection.GetNewTransactionScope())
            {
                using (var conn = TordeniaDbConnectionMgr.GI.GetOpenSboConnection())
                {
                    var userQueryID = 0;

                    // The user query is looked up by name, and its InternalKey becomes the
                    // UserQueryID for both location fields.
                    using (var userQuery = new SboUserQueryProvider(conn).GetUserQueryByName("TORDENIA_LOCATIONS"))
                    {
                        userQueryID = userQuery.InternalKey;
                    }

                    var formattedSearchProvider = new SboFormattedSearchProvider(conn);

                    // Upsert per field. A formatted search already registered for this form type
                    // and item is updated in place; otherwise a new one is added. Either way it
                    // gets the Refresh action and the same user query.
                    using (var formattedSearch = formattedSearchProvider.GetFormattedSearchIndex(TordeniaFormTypeOblaRo.BRAVETOR_CYCLE_COUNT_TASK, Definitions.FROM_LOCATION_EDIT_TEXT_ID, null))
                    {
                        if (formattedSearch == null)
                        {
                            using (var newFormattedSearch = formattedSearchProvider.GetNewBO())
                            {
                                newFormattedSearch.ActionType = SboFormattedSearchAction.Refresh;
                                newFormattedSearch.FormType = TordeniaFormTypeOblaRo.BRAVETOR_CYCLE_COUNT_TASK;
                                newFormattedSearch.ItemID = Definitions.FROM_LOCATION_EDIT_TEXT_ID;
                                newFormattedSearch.UserQueryID = userQueryID;
                                formattedSearchProvider.AddBO(newFormattedSearch);
                            }
                        }
                        else
                        {
                            formattedSearch.ActionType = SboFormattedSearchAction.Refresh;
                            formattedSearch.FormType = TordeniaFormTypeOblaRo.BRAVETOR_CYCLE_COUNT_TASK;
                            formattedSearch.ItemID = Definitions.FROM_LOCATION_EDIT_TEXT_ID;
                            formattedSearch.UserQueryID = userQueryID;
                            formattedSearchProvider.UpdateBO(formattedSearch, false, false);
                        }
                    }

                    // Same upsert as above, for the To location edit text.
                    using (var formattedSearch = formattedSearchProvider.GetFormattedSearchIndex(TordeniaFormTypeOblaRo.BRAVETOR_CYCLE_COUNT_TASK, Definitions.TO_LOCATION_EDIT_TEXT_ID, null))
                    {
                        if (formattedSearch == null)
                        {
                            using (var newFormattedSearch = formattedSearchProvider.GetNewBO())
                            {
                                newFormattedSearch.ActionType = SboFormattedSearchAction.Refresh;
                                newFormattedSearch.FormType = TordeniaFormTypeOblaRo.BRAVETOR_CYCLE_COUNT_TASK;
                                newFormattedSearch.ItemID = Definitions.TO_LOCATION_EDIT_TEXT_ID;
                                newFormattedSearch.UserQueryID = userQueryID;
                                formattedSearchProvider.AddBO(newFormattedSearch);
                            }
                        }
                        else
                        {
                            formattedSearch.ActionType = SboFormattedSearchAction.Refresh;
                            formattedSearch.FormType = TordeniaFormTypeOblaRo.BRAVETOR_CYCLE_COUNT_TASK;
                            formattedSearch.ItemID = Definitions.TO_LOCATION_EDIT_TEXT_ID;
                            formattedSearch.UserQueryID = userQueryID;
                            formattedSearchProvider.UpdateBO(formattedSearch, false, false);
                        }
                    }
                }

                scope.Complete();
            }
        }

        /// <summary>
        /// Handles the ChooseFromList of principalEditText control.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void m_principalIDEditText_ChooseFromList(object sender, SboChooseFromListEventArgs e)
        {
            // Only the after-action phase is handled, once the chosen values are available in the
            // event.
            if (!e.BeforeAction)
            {
                if (!string.IsNullOrEmpty(e.SelectedCodeValue))
                {
                    // The code goes into the bound data source, which the edit text displays. The
                    // name field has no data source, so its value is set directly.
                    m_principalIDDataSource.Value = e.SelectedCodeValue;
                    m_principalNameEditText.Value = e.SelectedNameValue;
                    ContentChanged();

                    // The principal edit has AffectsFormMode off. A loaded task in OK mode is
                    // therefore switched to update mode here, so that OK saves the change.
                    if (FormMode == SboFormMode.fm_OK_MODE)
                    {
                        FormMode = SboFormMode.fm_UPDATE_MODE;
                    }
                }
                else
                {
                    // An empty selection clears both fields but leaves the content-changed flag
                    // and the form mode as they were.
                    m_principalIDDataSource.Value = "";
                    m_principalNameEditText.Value = "";
                }
            }
        }

        private void ContentChanged()
        {
            // CheckIfChangesWillBeLostAndShowMessage reads this flag in add mode, and LoadFormData
            // resets it to false.
            m_isContentChanged = true;
        }

        /// <summary>
        /// A dummy method to set the text editbox correctly (endless story with formatted search ...)
        /// </summary>
        private void SetDummyValue()
        {
            // Any exception from setting the value is swallowed, so callers carry on enabling or
            // hiding controls.
            try
            {
                m_dummy.Value = DateTime.Now.ToLongDateString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the Validate event of the m_integerEditText control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemEventArgs"/> instance containing the event data.</param>
        private void m_integerEditText_Validate(object sender, ItemEventArgs e)
        {
            // Runs before the value is accepted. Empty text passes; otherwise the text must parse
            // as an Int32 in the DB culture, or ActionSucces is set false and the entry is
            // rejected. For example, "12a" fails while "" and "15" pass.
            if (e.BeforeAction && !string.IsNullOrEmpty(((SboEditText)sender).Value) && !Int32.TryParse(((SboEditText)sender).Value, NumberStyles.Integer, ((TordeniaDbConnection)Parent.SboConnection).DbCultureInfo, out _))
            {
                
                Parent.SetStatusBarMessageLocalized("Garratec.AddOn.Errors.NotNumeric", SboStatusBarMessageTime.Medium,
                    SboStatusBarMessageType.Error);
                e.ActionSucces = false;
            }
        }

        /// <summary>
        /// Handles the Validate event of the time edit text controls.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemEventArgs"/> instance containing the event data.</param>
        private void m_integerEditText_ValidateTime(object sender, ItemEventArgs e)
        {
            // Three independent checks run before the value is accepted. Each failure clears the
            // field, shows a status bar error and rejects the entry, and the later checks still
            // run after an earlier one fails.
            if (e.BeforeAction)
            {
                if (!string.IsNullOrEmpty(((SboEditText)sender).Value))
                {
                    if (!Int32.TryParse(((SboEditText)sender).Value, NumberStyles.Integer, ((TordeniaDbConnection)Parent.SboConnection).DbCultureInfo, out var intValue))
                    {
                        
                        ((SboEditText)sender).Value = "";
                        Parent.SetStatusBarMessageLocalized("Garratec.AddOn.Errors.NotNumeric", SboStatusBarMessageTime.Medium, SboStatusBarMessageType.Error);
                        e.ActionSucces = false;
                    }

                    // More than four characters is rejected, so "12345" fails here.
                    if (((SboEditText)sender).Value.Length > 4)
                    {
                        
                        ((SboEditText)sender).Value = "";
                        Parent.SetStatusBarMessageLocalized("Garratec.AddOn.Errors.HoursNotValid", SboStatusBarMessageTime.Medium, SboStatusBarMessageType.Error);
                        e.ActionSucces = false;
                    }

                    // The value is compared after ToHourMinutes. "8" becomes 800 and passes, "25"
                    // becomes 2500 and fails, "2400" stays 2400 and fails, and "1530" stays 1530
                    // and passes.
                    if (ToHourMinutes(intValue) > 2359)
                    {
                        
                        ((SboEditText)sender).Value = "";
                        Parent.SetStatusBarMessageLocalized("Garratec.AddOn.Errors.HoursNotValid", SboStatusBarMessageTime.Medium, SboStatusBarMessageType.Error);
                        e.ActionSucces = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the m_taskLinesMatrix control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SboMatrixEventArgs"/> instance containing the event data.</param>
        private void m_taskLinesMatrix_DoubleClick(object sender, SboMatrixEventArgs e)
        {
            // Only the before-action phase is handled, with row 0 being the column header.
            if (e.BeforeAction)
            {
                if (e.Row == 0)
                {
                    // column def selected - handle checked all 
                    using (new Freezer(this))
                    {
                        using (var conn = TordeniaDbConnectionMgr.GI.GetOpenSboConnection())
                        {
                            string query = null;
                            // The flag flips between Y and N on each header double-click and is
                            // passed to the line query. The whole list is requeried rather than
                            // toggled row by row; Navigate and the field's initial value set it
                            // back to Y.
                            m_isChecked = m_isChecked == "Y" ? "N" : "Y";
                            // Same query choice as the filter button in add mode, with a separate
                            // query for today's picked stock. Both take the whole
                            // CurrentCycleCountTask, so they use the header filters last copied
                            // into it.
                            if (CurrentCycleCountTask.TodaysPickedStock)
                            {
                                query = SboCommands.GetQueryFindCycleCountTaskLinesTodayPicked(CurrentCycleCountTask,
                                    m_isChecked, conn);
                            }
                            else
                            {
                                query = SboCommands.GetQueryFindCycleCountTaskLines(CurrentCycleCountTask, m_isChecked,
                                    conn);
                            }

                            // Rebinding before the reload keeps the matrix columns attached to the
                            // freshly executed table.
                            m_taskLinesDataTable.ExecuteQuery(query);
                            BindDataTable();
                            RefreshMatrix();
                        }
                    }
                }
                else
                {
                    // cell selected - handle dbl click (nothing in this moment)
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the m_chooseFromListMatrix control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SboMatrixEventArgs"/> instance containing the event data.</param>
        private void m_chooseFromListMatrix_Click(object sender, SboMatrixEventArgs e)
        {
            // For data rows, only the after-action phase acts: it selects the whole clicked row.
            if (e.Row == 0)
            {
                // header selected
                e.Cancel = true; // no sorting, fake returning false
            }
            else
            {
                if (!e.BeforeAction && e.Row > 0)
                {
                    m_chooseFromListMatrix.SelectRow(e.Row);
                }
            }
        }

        /// <summary>
        /// Handle double button click on the chooseFromList matrix row. Select row from where we select document.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SboMatrixEventArgs"/> instance containing the event data.</param>
        private void m_chooseFromListMatrix_DoubleClick(object sender, SboMatrixEventArgs e)
        {
            if (e.Row == 0)
            {
                // header selected
                e.Cancel = true; // no sorting, fake returning false
            }
            else
            {
                if (!e.BeforeAction && e.Row > 0)
                {
                    // cell selected - handle dbl click
                    var docEntryCell = (SboMatrixEditTextCell)m_chooseFromListMatrix.GetCell(Definitions.CHOOSE_FROM_LIST_MATRIX_COLUMN_ID_PREFIX + "00", e.Row);
                    // A non-numeric or empty cell leaves docEntry at 0. In that case the list
                    // closes and the normal view returns without loading anything.
                    int.TryParse(docEntryCell.Value, out var docEntry);

                    m_chooseFromListMode = false;
                    SwitchVisibilityOfControls(true);

                    if (docEntry > 0)
                    {
                        // OK mode is set before loading, so the loaded task is shown as unchanged.
                        FormMode = SboFormMode.fm_OK_MODE;
                        LoadFormData(docEntry);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the FirstRecordPressed event of the SboForm control.
        /// </summary>
        /// <param name="beforeAction">if set to <c>true</c> event is fired before standard actions.</param>
        protected override void OnFirstRecordPressed(bool beforeAction)
        {
            base.OnFirstRecordPressed(beforeAction);
            // An empty where clause with ascending order fetches the lowest DocEntry.
            Navigate(beforeAction, ((TordeniaDbConnection)Parent.SboConnection).DbTool.GetQueryBuilder(false), false);
        }

        /// <summary>
        /// Handles the PreviousRecordPressed event of the SboForm control.
        /// </summary>
        /// <param name="beforeAction">if set to <c>true</c> event is fired before standard actions.</param>
        protected override void OnPreviousRecordPressed(bool beforeAction)
        {
            base.OnPreviousRecordPressed(beforeAction);
            var whereClause = ((TordeniaDbConnection)Parent.SboConnection).DbTool.GetQueryBuilder(false);
            // Previous looks for a DocEntry less than the current one, in descending order, so
            // from 42 it finds 41 or the closest lower number. With no DocEntry the clause stays
            // empty, and descending order yields the last task.
            if (CurrentCycleCountTask.DocEntry != null)
            {
                whereClause = whereClause.EscTableColumnName(TordeniaCycleCountTaskBravetorTable.NAME, "DocEntry").Lt.Append(SqlCommandHelper.FormatAndEscapeColumnValue(CurrentCycleCountTask.DocEntry.Value, ((TordeniaDbConnection)Parent.SboConnection).DbCultureInfo));
            }

            Navigate(beforeAction, whereClause, true);
        }

        /// <summary>
        /// Handles the NextRecordPressed event of the SboForm control.
        /// </summary>
        /// <param name="beforeAction">if set to <c>true</c> event is fired before standard actions.</param>
        protected override void OnNextRecordPressed(bool beforeAction)
        {
            base.OnNextRecordPressed(beforeAction);
            var whereClause = ((TordeniaDbConnection)Parent.SboConnection).DbTool.GetQueryBuilder(false);
            // Next mirrors previous with greater-than and ascending order, so from 42 the first
            // row is the next higher DocEntry. A null task or DocEntry leaves the clause empty and
            // gives the first task.
            if (CurrentCycleCountTask?.DocEntry != null)
            {
                whereClause = whereClause.EscTableColumnName(TordeniaCycleCountTaskBravetorTable.NAME, "DocEntry").Gt.Append(SqlCommandHelper.FormatAndEscapeColumnValue(CurrentCycleCountTask.DocEntry.Value, ((TordeniaDbConnection)Parent.SboConnection).DbCultureInfo));
            }

            Navigate(beforeAction, whereClause, false);
        }

        /// <summary>
        /// Handles the LastRecordPressed event of the SboForm control.
        /// </summary>
        /// <param name="beforeAction">if set to <c>true</c> event is fired before standard actions.</param>
        protected override void OnLastRecordPressed(bool beforeAction)
        {
            base.OnLastRecordPressed(beforeAction);
            // An empty where clause with descending order fetches the highest DocEntry.
            Navigate(beforeAction, ((TordeniaDbConnection)Parent.SboConnection).DbTool.GetQueryBuilder(false), true);
        }

        /// <summary>
        /// Navigates the specified before action.
        /// </summary>
        /// <param name="beforeAction">if set to <c>true</c> [before action].</param>
        /// <param name="whereClause">The where clause.</param>
        /// <param name="desc">if set to <c>true</c> [desc].</param>
        private void Navigate(bool beforeAction, DbQueryBuilder whereClause, bool desc)
        {
            // Each navigation resets the line check flag to Y before the next task's lines are
            // queried.
            m_isChecked = "Y";

            // All work happens in the before-action phase. If the user cancels the lost-changes
            // prompt, nothing is loaded.
            if (beforeAction)
            {
                if (!CheckIfChangesWillBeLostAndShowMessage())
                {
                    return;
                }

                // Find and add modes switch to OK mode first, so the loaded record is shown as a
                // saved task.
                if (FormMode == SboFormMode.fm_FIND_MODE || FormMode == SboFormMode.fm_ADD_MODE)
                {
                    FormMode = SboFormMode.fm_OK_MODE;
                }

                using (var scope = TordeniaDbConnection.GetNewTransactionScope())
                {
                    using (var conn = TordeniaDbConnectionMgr.GI.GetOpenDbConnection(TordeniaDbConnectionType.SboConnection))
                    {
                        // Ordering by DocEntry, with or without desc, decides whether the single
                        // fetched row is the nearest lower or the nearest higher task.
                        var orderBy = conn.DbTool.GetQueryBuilder(false).EscTableColumnName(TordeniaCycleCountTaskBravetorTable.NAME, "DocEntry");
                        if (desc)
                        {
                            orderBy = orderBy.Desc;
                        }

                        var cycleCountTasks = new List<TordeniaCycleCountTaskMov>();

                        // Requests one task object. When nothing comes back, for example past the
                        // first or last task, the form keeps its current data.
                        TordeniaInternalBusinessObjectHelper.GetBOsByWhereClause(s_log, conn, typeof(TordeniaCycleCountTaskMov), whereClause.ToString(), orderBy.ToString(), 1, false, cycleCountTasks);

                        if (cycleCountTasks.Count > 0)
                        {
                            var docEntry = Convert.ToInt32(cycleCountTasks[0].DocEntry);
                            LoadFormData(docEntry);
                        }
                    }

                    scope.Complete();
                }
            }
        }

        /// <summary>
        /// Handles the FindPressed event of the SboForm control.
        /// </summary>
        /// <param name="beforeAction">if set to <c>true</c> event is fired before standard actions.</param>
        protected override void OnFindPressed(bool beforeAction)
        {
            // The base handler runs first. In the before-action phase, unless the user chooses to
            // keep pending changes, the form is reset to a blank task in find mode.
            base.OnFindPressed(beforeAction);

            if (beforeAction)
            {
                if (!CheckIfChangesWillBeLostAndShowMessage())
                {
                    return;
                }

                NewCycleCountTask(false);
            }
        }

        /// <summary>
        /// Handles the AddPressed event of the SboForm control.
        /// </summary>
        /// <param name="beforeAction">if set to <c>true</c> event is fired before standard actions.</param>
        protected override void OnAddPressed(bool beforeAction)
        {
            base.OnAddPressed(beforeAction);

            // Two-phase handshake. The before phase records whether the user cancelled the
            // lost-changes prompt, and the after phase builds the blank add-mode task only if not;
            // m_isAddCancelled carries the answer between the phases.
            if (beforeAction)
            {
                m_isAddCancelled = !CheckIfChangesWillBeLostAndShowMessage();
            }
            else if (!m_isAddCancelled)
            {
                NewCycleCountTask(true);
            }
        }

        /// <summary>
        /// Handles the RefreshPressed event of the SboForm control.
        /// </summary>
        /// <param name="e">Standard SBO menu event arguments.</param>
        protected override void OnRefreshPressed(MenuEventArgs e)
        {
            base.OnRefreshPressed(e);
            if (e.BeforeAction)
            {
                if (!CheckIfChangesWillBeLostAndShowMessage())
                {
                    return;
                }

                // Reloads the task from the database by DocEntry, which discards unsaved edits
                // once the user has agreed.
                if (CurrentCycleCountTask != null)
                {
                    LoadFormData(Convert.ToInt32(CurrentCycleCountTask.DocEntry));
                }
            }
        }

        private bool CheckIfChangesWillBeLostAndShowMessage()
        {
            // No prompt is needed unless the form is in add mode with changed content, or in
            // update mode. Otherwise the user is asked, and only OK returns true. For example, OK
            // mode returns true at once, while update mode always shows the prompt.
            return (FormMode != SboFormMode.fm_ADD_MODE || !m_isContentChanged) && FormMode != SboFormMode.fm_UPDATE_MODE
                   || Parent.ShowMessageBoxLocalized("Garratec.AddOn.Messages.ChangesLost", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK;
        }

        private void NewCycleCountTask(bool isAddMode)
        {
            // The freezer, the connection and the new task object are disposed when this block
            // ends, after LoadFormData has read from the task.
            using (new Freezer(this))
            using (var conn = TordeniaDbConnectionMgr.GI.GetOpenDbConnection(TordeniaDbConnectionType.SboConnection))
            using (var cycleCountTask = new TordeniaCycleCountTaskProviderOblaRo(conn).GetNewBO())
            {
                // default mode for new CCT
                FormMode = SboFormMode.fm_ADD_MODE;
                // Filter is enabled and the task number disabled as the add-mode defaults; find
                // mode overrides some of these below.
                m_filterButton.Enabled = true;
                m_docEntryEditText.Enabled = false;

                // FormMode is set to add mode before this call, so EnableControls sees add mode
                // when isAddMode is true. For find mode LoadFormData gets isFindMode true, and
                // FormMode switches to find mode only afterwards.
                LoadFormData(cycleCountTask, !isAddMode);

                // find mode
                if (!isAddMode)
                {
                    // Find mode clears the location and disables Filter and Recount. The status
                    // combo has no selection because LoadFormData received isFindMode true.
                    FormMode = SboFormMode.fm_FIND_MODE;
                    m_fromLocationEditText.Value = "";
                    m_filterButton.Enabled = false;
                    m_recountTaskButton.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Loads the form data.
        /// </summary>
        /// <param name="docEntry">The cycle count task's DocEntry.</param>
        public void LoadFormData(int docEntry)
        {
            // Reads the task by DocEntry and keeps it as CurrentCycleCountTask. When GetBO returns
            // null, the form is left unchanged.
            using (new Freezer(this))
            using (var conn = TordeniaDbConnectionMgr.GI.GetOpenDbConnection(TordeniaDbConnectionType.SboConnection))
            {
                var provider = new TordeniaCycleCountTaskProviderOblaRo(conn);
                var bo = provider.GetBO(docEntry);

                if (bo != null)
                {
                    CurrentCycleCountTask = bo;
                    LoadFormData(bo, false);
                }
            }
        }

        /// <summary>
        /// Loads the form data.
        /// </summary>
        private void LoadFormData(TordeniaCycleCountTaskMov ccTask, bool isFindMode)
        {
            // Any exception while filling the form is logged and shown in the status bar instead
            // of being thrown, so callers continue as if the load had succeeded.
            try
            {
                using (new Freezer(this))
                using (var conn = TordeniaDbConnectionMgr.GI.GetOpenSboConnection())
                {
                    // Lines are cleared and the matrix reloaded first, so old rows do not remain
                    // if the header or the line query fails.
                    m_taskLinesDataTable.Clear();
                    m_taskLinesMatrix.LoadFromDataSource();
                    CurrentCycleCountTask = ccTask;

                    #region Header

                    // set header controls
                    m_docEntryEditText.Value = ccTask.DocEntry.HasValue ? ccTask.DocEntry.ToString() : string.Empty;
                    m_versionEditText.Value = ccTask.TaskVersion.HasValue ? ccTask.TaskVersion.ToString() : string.Empty;
                    m_fromLocationEditText.Value = ccTask.FromLocation ?? string.Empty;
                    m_toLocationEditText.Value = ccTask.ToLocation ?? string.Empty;
                    m_principalIDDataSource.Value = ccTask.PrincipalID ?? string.Empty;
                    m_principalIDEditText.Value = ccTask.PrincipalID ?? string.Empty;
                    m_principalNameEditText.Value = GetCustomerName(ccTask.PrincipalID);
                    m_todaysPickedStockCheckbox.Checked = ccTask.TodaysPickedStock;
                    m_showOnlyDifferencesStockCheckbox.Checked = ccTask.ShowOnlyDifferences;
                    m_remarksMultiLineEditText.Value = ccTask.Remarks ?? string.Empty;
                    m_toTimeEditText.Value = ccTask.ToTime.HasValue ? ccTask.ToTime.ToString() : string.Empty;
                    m_fromTimeEditText.Value = ccTask.FromTime.HasValue ? ccTask.FromTime.ToString() : string.Empty;
                    // The status convertor turns DocStatus into the column value that SetSelection
                    // looks for among the O and C entries. In find mode no value is selected, so
                    // status stays an optional filter.
                    SetDocStatusComboBoxValidValues(isFindMode ? null : (string)m_statusConvertor.ConvertBOPropertyToColumn(ccTask.DocStatus));

                    #endregion

                    #region Lines

                    // Lines are read from the database by DocEntry, using the current check flag
                    // and the task's ShowOnlyDifferences setting.
                    var query = SboCommands.GetQueryGetAllCycleCountTaskLines(ccTask.DocEntry, m_isChecked, ccTask.ShowOnlyDifferences, conn);
                    m_taskLinesDataTable.ExecuteQuery(query);

                    BindDataTable();
                    RefreshMatrix();

                    #endregion

                    // Cleared after all controls have been filled, so the freshly loaded values do
                    // not count as user changes.
                    m_isContentChanged = false;

                    // A saved task (one with a DocEntry) is shown in OK mode; a new task keeps
                    // whatever mode the caller set.
                    if (ccTask.DocEntry != null)
                    {
                        FormMode = SboFormMode.fm_OK_MODE;
                    }

                    // Only a DocStatus of Open counts as open when deciding which controls are
                    // enabled.
                    EnableControls(ccTask.DocStatus == TordeniaDocumentStatus.Open, isFindMode);

                }
            }
            catch (Exception ex)
            {
                s_log.Debug(ex.Message, ex);
                Parent.SetStatusBarMessage(ex.Message, SboStatusBarMessageTime.Medium, SboStatusBarMessageType.Error);
            }
        }

        /// <summary>
        /// Gets the name of the customer.
        /// </summary>
        /// <param name="cardCode">The card code.</param>
        /// <returns>Returns name of the customer based on card code.</returns>
        private static string GetCustomerName(string cardCode)
        {
            // An empty card code, or a code with no matching row, gives an empty name.
            if (!string.IsNullOrEmpty(cardCode))
            {
                using (var conn = TordeniaDbConnectionMgr.GI.GetOpenSboConnection())
                {
                    using (var reader = conn.CreateCommand(SboCommands.GetQueryGetCustomerName(cardCode, conn)).ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Only the first row is read.
                            return (string)reader["CardName"];
                        }
                    }
                }
            }

            return string.Empty;
        }

        private void EnableControls(bool isCycleCountTaskOpen, bool isFindMode)
        {
            SetDummyValue();
            // Add mode (FormMode add, not find) enables locations, principal, picked stock, both
            // times and the line checkboxes, and disables status. Find mode enables task number,
            // locations, principal and picked stock, hides Show differences and disables Filter.
            // An open task in OK mode enables status, Show differences and Filter but locks the
            // header filters.
            bool isAddMode = FormMode == SboFormMode.fm_ADD_MODE && !isFindMode;
            m_enableEditCycleCountTask = isAddMode || (isCycleCountTaskOpen && !isFindMode);
            m_docEntryEditText.Enabled = isFindMode;
            m_statusComboBox.Enabled = (m_enableEditCycleCountTask || isCycleCountTaskOpen || isFindMode) && !isAddMode;
            m_fromLocationEditText.Enabled = isAddMode|| isFindMode;
            m_showOnlyDifferencesStockCheckbox.Enabled = !isAddMode && !isFindMode;
            m_showOnlyDifferencesStockCheckbox.Visible = !isFindMode;
            m_toLocationEditText.Enabled = isAddMode || isFindMode;
            m_principalIDEditText.Enabled = isAddMode || isFindMode;
            m_todaysPickedStockCheckbox.Enabled = isAddMode || isFindMode;
            m_filterButton.Enabled = (!isFindMode);
            m_toTimeEditText.Enabled = isAddMode;
            m_fromTimeEditText.Enabled = isAddMode;
            // Recount needs OK mode and at least one line whose counted and on-location quantities
            // differ.
            m_recountTaskButton.Enabled = FormMode == SboFormMode.fm_OK_MODE && NeedsRecount(CurrentCycleCountTask);
            m_taskLinesMatrixCheckBoxColumn.Editable = isAddMode;
        }

        /// <summary>
        /// Binds the data table to matrix.
        /// </summary>
        private void BindDataTable()
        {
            // Binds each matrix column to the data table column of the name given in Definitions.
            // This is called after every ExecuteQuery on the lines table.
            m_taskLinesMatrixCheckBoxColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID, Definitions.TASK_LINES_DATA_TABLE_CHECKBOX_COLUMN_ID);
            m_taskLinesMatrixLineNumColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID, Definitions.TASK_LINES_DATA_TABLE_NUMBER_COLUMN_ID);
            m_taskLinesMatrixLinkItemCodeColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID, Definitions.TASK_LINES_DATA_TABLE_ITEM_CODE_COLUMN_ID);
            m_taskLinesMatrixItemNameColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID, Definitions.TASK_LINES_DATA_TABLE_ITEM_NAME_COLUMN_ID);
            m_taskLinesMatrixLocationCodeColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID, Definitions.TASK_LINES_DATA_TABLE_LOCATION_CODE_COLUMN_ID);
            m_taskLinesMatrixBatchNumberColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID, Definitions.TASK_LINES_DATA_TABLE_BATCHNUMBER_COLUMN_ID);
            m_taskLinesMatrixExpiryDateColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID, Definitions.TASK_LINES_DATA_TABLE_EXPIRY_DATE_COLUMN_ID);
            m_taskLinesMatrixItriKeyColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID, Definitions.TASK_LINES_DATA_TABLE_ITRI_KEY_COLUMN_ID);
            m_taskLinesMatrixCountedQuantityColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID,Definitions.TASK_LINES_DATA_TABLE_COUNTED_QUANTITY_COLUMN_ID);
            m_taskLinesMatrixDifferenceColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID, Definitions.TASK_LINES_DATA_TABLE_DIFFERENCE_COLUMN_ID);
            m_taskLinesMatrixQuantityOnLocationColumn.BindDataTable(Definitions.TASK_LINES_DATA_TABLE_ID, Definitions.TASK_LINES_DATA_TABLE_QUANTITY_ON_LOCATION_COLUMN_ID);
        }

        /// <summary>
        /// Refreshes the matrix.
        /// </summary>
        private void RefreshMatrix()
        {
            m_taskLinesMatrix.LoadFromDataSource();
        }

        /// <summary>
        /// Saves the current cycle count task form data to the database. Only valid data is saved.
        /// </summary>
        /// <param name="tempCycleCountTask">The CCT.</param>
        private bool SaveFormData(TordeniaCycleCountTaskMov tempCycleCountTask)
        {
            var retVal = false;
            TordeniaCycleCountTaskMov cct = null;
            try
            {
                using (new Freezer(this))
                {
                    var activeCell = m_taskLinesMatrix.ActiveCell as SboMatrixEditTextCell;
                    if (activeCell != null)
                    {
                        activeCell.Active = false;
                    }

                    // Writes matrix edits, such as ticked checkboxes, into m_taskLinesDataTable,
                    // whose rows are read below.
                    m_taskLinesMatrix.FlushToDataSource();
                    int? cycleCountTaskDocEntry = null;

                    using (var scope = TordeniaDbConnection.GetNewTransactionScope())
                    {
                        using (var conn = TordeniaDbConnectionMgr.GI.GetOpenDbConnection(TordeniaDbConnectionType.SboConnection))
                        {
                            var provider = new TordeniaCycleCountTaskProviderOblaRo(conn);
                            if (tempCycleCountTask != null)
                            {
                                // Optimistic concurrency check. An existing task is reread and its
                                // Version compared with the one the form holds; a mismatch aborts
                                // the whole save with a changed-by-other-user error.
                                if (tempCycleCountTask.DocEntry != null)
                                {
                                    cct = provider.GetBO(tempCycleCountTask.DocEntry.Value);

                                    if (cct.Version != tempCycleCountTask.Version)
                                    {
                                        throw new FensanixException(FensanixErrors.BusinessObjectChangedByOtherUser(s_log, typeof(TordeniaCycleCountTaskMov).ToString(), Convert.ToString(cct.DocEntry.Value, CultureInfo.InvariantCulture)));
                                    }
                                }
                            }

                            // A task without a DocEntry, such as a new or a recount task, starts
                            // from a fresh object.
                            if (cct == null)
                            {
                                cct = provider.GetNewBO();
                            }

                            // Lines come from one of two sources. If the passed task has no lines
                            // (a normal new task), every row ticked Y in the lines table becomes a
                            // new line; otherwise, as for a recount, the passed task's lines are
                            // copied over.
                            if (tempCycleCountTask.Lines.Count == 0)
                            {
                                foreach (SboDataTableRow row in m_taskLinesDataTable.Rows)
                                {
                                    if (row["Checked"].ToString() == "Y")
                                    {
                                        var line = provider.GetNewAddedLine(cct);

                                        // BaseEntry -1 marks lines created from the stock query,
                                        // while recount lines carry the DocEntry of the task they
                                        // came from.
                                        line.BaseEntry = -1;
                                        line.BaseType = tempCycleCountTask.ObjType;
                                        line.Location = row["LocationCode"].ToString();
                                        line.ItemCode = row["ItemCode"].ToString();
                                        line.ItemName = row["ItemName"].ToString();
                                        line.BatchNumber = row["BatchNumber"].ToString();
                                        line.ExpiryDate = (DateTime?)row["ExpiryDate"];
                                        // A key of "0" is treated as none and leaves ItriKey
                                        // unset.
                                        if (row["ItemTransactionalInfoKey"].ToString() != "0")
                                        {
                                            line.ItriKey = Foundation.Data.Convertor.ConvertToInt32Nullable(row["ItemTransactionalInfoKey"]);
                                        }
                                        // Empty quantities count as 0. The difference is on
                                        // location minus counted, so 10 on location and 7 counted
                                        // gives 3.
                                        line.Counted = row["CountedQuantity"].ToString() == string.Empty ? 0 : Convert.ToInt32(row["CountedQuantity"]);
                                        line.QtyOnLocation = row["QuantityOnLocation"].ToString() == string.Empty ? 0 : Convert.ToInt32(row["QuantityOnLocation"]);
                                        line.Difference = Convert.ToInt32(line.QtyOnLocation - line.Counted);
                                        line.UserSign = conn.InternalKeySboUser;
                                        line.UpdateDate = DateTime.Now;
                                    }
                                }
                            }
                            else
                            {
                                foreach (TordeniaCycleCountTaskLineMov line in tempCycleCountTask.Lines)
                                {
                                    cct.Lines.Add(line);
                                }
                            }


                            cct.TodaysPickedStock = m_todaysPickedStockCheckbox.Checked;
                            cct.ShowOnlyDifferences = m_showOnlyDifferencesStockCheckbox.Checked;
                            cct.FromLocation = m_fromLocationEditText.Value;
                            cct.ToLocation = m_toLocationEditText.Value;
                            cct.PrincipalID = m_principalIDEditText.Value;
                            cct.Remarks = m_remarksMultiLineEditText.Value;
                            // A task without a version starts at 1; the recount path passes in the
                            // incremented value.
                            cct.TaskVersion = tempCycleCountTask.TaskVersion == null ? 1 : tempCycleCountTask.TaskVersion.Value;

                            // Times are normalised with ToHourMinutes, so "8" is stored as 800 and
                            // "1530" as 1530. Empty fields leave the task's times as they were.
                            if (!string.IsNullOrEmpty(m_fromTimeEditText.Value))
                            {
                                cct.FromTime = ToHourMinutes(Convert.ToInt32(m_fromTimeEditText.Value));
                            }

                            if (!string.IsNullOrEmpty(m_toTimeEditText.Value))
                            {
                                cct.ToTime = ToHourMinutes(Convert.ToInt32(m_toTimeEditText.Value));
                            }

                            // A saved task is updated, then closed if the status combo shows C. A
                            // new task needs at least one line to be added; otherwise a no-lines
                            // error is thrown before the scope is completed.
                            if (cct.DocEntry != null)
                            {
                                cycleCountTaskDocEntry = cct.DocEntry;
                                provider.UpdateBO(cct, false, false);

                                if(m_statusComboBox.Selected.Value == "C")
                                {
                                    provider.CloseDocument(cct);

                                }


                            }
                            else if (cct.Lines.Count > 0)
                            {
                                // AddBO's result is converted into the new DocEntry, which is used
                                // to reload the form once the transaction block ends.
                                cycleCountTaskDocEntry = Convert.ToInt32(provider.AddBO(cct));
                            }
                            else
                            {
                                throw new FensanixException(FensanixErrors.TordeniaDocumentHasNoLines(s_log, cct.DocEntry));
                            }
                        }

                        CurrentCycleCountTask = cct;
                        scope.Complete();
                    }

                    if (cycleCountTaskDocEntry != null)
                    {
                        LoadFormData(cycleCountTaskDocEntry.Value);
                    }
                }

                // Returns true only when no step threw. Every error is logged, shown in the status
                // bar and yields false, which AddUpdate passes on so the form mode stays
                // unchanged.
                retVal = true;
            }
            catch (Exception ex)
            {
                s_log.Debug(ex.Message, ex);
                Parent.SetStatusBarMessageLocalized(ex.Message, SboStatusBarMessageTime.Medium, SboStatusBarMessageType.Error);
            }
            finally
            {
                cct?.Dispose();
            }
            return retVal;
        }

        /// <summary>
        /// Finds the cycle count task.
        /// </summary>
        private void FindCycleCountTask()
        {
            int? showChooseFromListID = null;
            using (var scope = TordeniaDbConnection.GetNewTransactionScope())
            {
                using (var conn = TordeniaDbConnectionMgr.GI.GetOpenDbConnection(TordeniaDbConnectionType.SboConnection))
                {
                    // Each filter stays null when its control is empty, which leaves that filter
                    // out of the search query.
                    string fromLocation = null;
                    string toLocation = null;
                    string status = null;
                    string principalID = null;
                    string todaysPickedStockID = null;

                    #region Values

                    if (!string.IsNullOrEmpty(m_fromLocationEditText.Value))
                    {
                        fromLocation = m_fromLocationEditText.Value;
                    }

                    if (!string.IsNullOrEmpty(m_toLocationEditText.Value))
                    {
                        toLocation = m_toLocationEditText.Value;
                    }

                    if (!string.IsNullOrEmpty(m_statusComboBox.SelectedValue))
                    {
                        status = m_statusComboBox.Selected.Value;
                    }

                    if (!string.IsNullOrEmpty(m_principalIDEditText.Value))
                    {
                        principalID = m_principalIDEditText.Value;
                    }

                    if (m_todaysPickedStockCheckbox.Checked)
                    {
                        // The picked-stock filter is sent only when the box is checked, so an
                        // unchecked box does not filter. Show differences, by contrast, is always
                        // passed in converted form.
                        todaysPickedStockID = m_booleanConvertor.ConvertBOPropertyToColumn(m_todaysPickedStockCheckbox.Checked).ToString();
                    }

                    int? docEntry = null;
                    if (!string.IsNullOrEmpty(m_docEntryEditText.Value))
                    {
                        // A non-numeric task number is dropped from the filter rather than
                        // rejected.
                        docEntry = Int32.TryParse(m_docEntryEditText.Value, out var tempDocEntry) ? (int?)tempDocEntry : null;
                    }
                    #endregion

                    m_chooseFromListDataTable.Clear();
                    var query = SboCommands.GetQueryFindCycleCountTask(fromLocation, toLocation, docEntry, status, principalID, todaysPickedStockID, m_booleanConvertor.ConvertBOPropertyToColumn(m_showOnlyDifferencesStockCheckbox.Checked).ToString(), m_chooseFromListSelectColumns, conn);
                    m_chooseFromListDataTable.ExecuteQuery(query);

                    // Result code: null means no hits, -1 means several hits to list, and a
                    // positive value is the single DocEntry to load. For example, one row with
                    // DocEntry 17 loads 17 directly, while one row with DocEntry 0 counts as no
                    // result.
                    if (m_chooseFromListDataTable.Rows.Count > 0)
                    {
                        showChooseFromListID = -1;
                        if (m_chooseFromListDataTable.Rows.Count == 1)
                        {
                            showChooseFromListID = (int?)m_chooseFromListDataTable.GetValue("DocEntry", 0);
                            if (showChooseFromListID.Value == 0)
                            {
                                showChooseFromListID = null;
                            }
                        }
                    }
                }

                scope.Complete();
            }

            if (showChooseFromListID != null)
            {
                if (showChooseFromListID.Value > 0)
                {
                    FormMode = SboFormMode.fm_OK_MODE;
                    LoadFormData(showChooseFromListID.Value);
                }
                else
                {
                    StartChooseFromListMode();
                }
            }
            else
            {
                Parent.SetStatusBarMessageLocalized("Garratec.AddOn.CycleCountTaskMovForm.Errors.NoResultsFound", SboStatusBarMessageTime.Medium, SboStatusBarMessageType.Error);
            }
        }

        private void SwitchVisibilityOfControls(bool visible)
        {
            SetDummyValue();
            // Every control takes the flag's visibility except three. Cancel and the dummy edit
            // stay as they are, and the list matrix takes the opposite visibility.
            foreach (SboControl item in Controls)
            {
                switch(item.UniqueID)
                {
                    case Definitions.CHOOSE_FROM_LIST_MATRIX_ID:
                        item.Visible = !visible;
                        break;

                    case Definitions.CANCEL_BUTTON_ID:
                    case Definitions.DUMMY_ID:                       
                        break;

                    default:
                        item.Visible = visible;
                        break;
                }
            }

            m_chooseFromListMatrix.Enabled = !visible;

            // Navigation and add menus follow the flag, so they are unavailable while the task
            // list is shown.
            EnableOrDisableMenu("1290", visible);
            EnableOrDisableMenu("1289", visible);
            EnableOrDisableMenu("1288", visible);
            EnableOrDisableMenu("1291", visible);
            EnableOrDisableMenu("1282", visible);
        }

        /// <summary>
        /// Starts the choose from list mode.
        /// </summary>
        private void StartChooseFromListMode()
        {
            // The Cancel button reads this flag to return to the normal view instead of closing
            // the form.
            m_chooseFromListMode = true;
            SwitchVisibilityOfControls(false);

            // refresh choose from list matrix
            for (var i = 0; i < m_chooseFromListMatrix.Columns.Count; ++i)
            {
                // Matrix column i is bound to data table column i by position. The table therefore
                // needs at least as many columns as the matrix (ten), with the DocEntry the
                // double-click reads in its first column.
                m_chooseFromListMatrix.Columns[i].BindDataTable(Definitions.CHOOSE_FROM_LIST_DATA_TABLE_ID, m_chooseFromListDataTable.Columns[i].UniqueID);
            }

            m_chooseFromListMatrix.LoadFromDataSource();

            // The first row is preselected.
            m_chooseFromListMatrix.SelectRow(1);
        }

        /// <summary>
        /// Handles the Click event of the okButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Standard SBO item event argument.</param>
        private void m_okButton_Click(object sender, SboButtonEventArgs e)
        {
            m_lastButtonClicked = ((SboButton)sender).UniqueID;
            // The standard OK processing is cancelled, and each mode is handled below.
            e.Cancel = true;
            
            switch (FormMode)
            {
                case SboFormMode.fm_ADD_MODE:
                    // After a successful add, the form starts a fresh blank task in add mode. A
                    // failed save leaves the entered data in place.
                    if(AddUpdate())
                    {
                        NewCycleCountTask(true);
                        
                    }
                    break;
                case SboFormMode.fm_UPDATE_MODE:
                    if (AddUpdate())
                    {
                        FormMode = SboFormMode.fm_OK_MODE;                       
                    }
                    break;
                case SboFormMode.fm_FIND_MODE:
                    FindCycleCountTask();
                    break;
                case SboFormMode.fm_OK_MODE:
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Handles the Click event of the cancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Standard SBO item event argument.</param>
        private void m_cancelButton_Click(object sender, SboButtonEventArgs e)
        {
            m_lastButtonClicked = ((SboButton)sender).UniqueID;
            // Outside list mode the click is not cancelled, so the standard Cancel handling
            // proceeds.
            if (m_chooseFromListMode)
            {
                m_chooseFromListMode = false;
                SwitchVisibilityOfControls(true);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the filterButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Standard SBO item event argument.</param>
        private void m_filterButton_Click(object sender, SboButtonEventArgs e)
        {
            m_lastButtonClicked = ((SboButton)sender).UniqueID;

            // set cct properties
            var ccTask = CurrentCycleCountTask;
            // Header values are copied into CurrentCycleCountTask itself, so the line queries and
            // later saves see them even before the task is saved.
            ccTask.TodaysPickedStock = m_todaysPickedStockCheckbox.Checked;
            ccTask.ShowOnlyDifferences = m_showOnlyDifferencesStockCheckbox.Checked;
            ccTask.FromLocation = m_fromLocationEditText.Value;
            ccTask.ToLocation = m_toLocationEditText.Value;
            ccTask.PrincipalID = m_principalIDEditText.Value;
            ccTask.Remarks = m_remarksMultiLineEditText.Value;

            if (!string.IsNullOrEmpty(m_fromTimeEditText.Value))
            {
                ccTask.FromTime = ToHourMinutes(Convert.ToInt32(m_fromTimeEditText.Value));
            }

            if (!string.IsNullOrEmpty(m_toTimeEditText.Value))
            {
                ccTask.ToTime = ToHourMinutes(Convert.ToInt32(m_toTimeEditText.Value));
            }

            switch (FormMode)
            {
                // Add mode requeries candidate lines for the current header filters, using the
                // today-picked query when that box is checked.
                case SboFormMode.fm_ADD_MODE:
                    using (new Freezer(this))
                    using (var conn = TordeniaDbConnectionMgr.GI.GetOpenSboConnection())
                    {
                        string query = null;
                        if (ccTask.TodaysPickedStock)
                        {
                            query = SboCommands.GetQueryFindCycleCountTaskLinesTodayPicked(ccTask, m_isChecked, conn);
                        }
                        else
                        {
                            query = SboCommands.GetQueryFindCycleCountTaskLines(ccTask, m_isChecked, conn);
                        }

                        m_taskLinesDataTable.ExecuteQuery(query);

                        BindDataTable();
                        RefreshMatrix();
                        break;
                    }
                
                // In update mode the filter button saves, just as OK does.
                case SboFormMode.fm_UPDATE_MODE:
                    if (AddUpdate())
                    {
                        FormMode = SboFormMode.fm_OK_MODE;
                    }
                    break;

                // OK mode reloads the form from the in-memory task with the copied filters,
                // without rereading the task from the database. Find mode has no case and does
                // nothing.
                case SboFormMode.fm_OK_MODE:
                    using (new Freezer(this))
                    using (TordeniaDbConnectionMgr.GI.GetOpenSboConnection())
                    {
                        LoadFormData(ccTask, false);
                    }

                    RefreshMatrix();
                    break;
            }
        }

        private int ToHourMinutes(int hour)
        {
            // Turns a typed hour into hhmm by digit count. One or two digits are whole hours (8
            // gives 800, 14 gives 1400); three or more digits are kept as given (930 stays 930,
            // 1530 stays 1530).
            switch (hour.ToString().Length)
            {
                case 1:
                    return hour * 100;
                case 2:
                    return hour * 100;
                default:
                    return hour;
            }
        }

        private bool NeedsRecount(TordeniaCycleCountTaskMov ccTask)
        {
            // Returns true when any line's counted quantity differs from its quantity on location;
            // a task without lines needs no recount.
            bool isNotEqual = false;

            foreach (TordeniaCycleCountTaskLineMov line in ccTask.Lines)
            {
                if (line.Counted != line.QtyOnLocation)
                {
                    isNotEqual = true;
                }
            }

            return isNotEqual;
        }

        /// <summary>
        /// Handles the Click event of the recountTaskButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Standard SBO item event argument.</param>
        private void m_recountTaskButton_Click(object sender, SboButtonEventArgs e)
        {
            m_lastButtonClicked = ((SboButton)sender).UniqueID;
            
            // set cct properties
            TordeniaCycleCountTaskMov ccTask = new TordeniaCycleCountTaskMov();
            ccTask.FromLocation = CurrentCycleCountTask.FromLocation;
            ccTask.ToLocation = CurrentCycleCountTask.ToLocation;            
            ccTask.TodaysPickedStock = CurrentCycleCountTask.TodaysPickedStock;
            ccTask.ShowOnlyDifferences = CurrentCycleCountTask.ShowOnlyDifferences;
            ccTask.Remarks = CurrentCycleCountTask.Remarks;
            ccTask.PrincipalID = CurrentCycleCountTask.PrincipalID;
            ccTask.TaskVersion = CurrentCycleCountTask.TaskVersion == null ? 1 : CurrentCycleCountTask.TaskVersion.Value + 1;

            foreach (TordeniaCycleCountTaskLineMov line in CurrentCycleCountTask.Lines)
            {
                // Only lines whose counts disagreed are carried over. They are reset to zero,
                // marked uncounted and given a BaseEntry pointing at the current task.
                if (line.Counted != line.QtyOnLocation)
                {
                    line.BaseEntry = CurrentCycleCountTask.DocEntry;
                    line.Counted = 0;
                    line.QtyOnLocation = 0;
                    line.Difference = 0;
                    line.IsCounted = false;
                    ccTask.Lines.Add(line);
                }
            }

            // ccTask has no DocEntry, so SaveFormData adds it as a new task from these lines and
            // then loads it into the form.
            SaveFormData(ccTask);
        }

        /// <summary>
        /// Handles the FormActivated event of the SboForm control.
        /// </summary>
        /// <param name="sender">Form on which the event occured.</param>
        protected override void OnFormActivated(SboForm sender)
        {
            base.OnFormActivated(sender);
        }

        /// <summary>
        /// Handles the ItemEvent event of the SboForm control.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnAllItemEvents(ItemEventArgs e)
        {
            // Any item change on the form marks the content as changed, which later decides
            // whether leaving add mode shows a prompt.
            base.OnAllItemEvents(e);
            if (e.ItemChanged)
            {
                ContentChanged();
            }
        }

        /// <summary>
        /// Validates the data in form.
        /// </summary>
        /// <returns><c>true</c> if the data on form is valid, <c>false</c> otherwise.</returns>
        private bool ValidateData()
        {
            return m_isContentChanged || FormMode == SboFormMode.fm_UPDATE_MODE;
        }

        /// <summary>
        /// Validates the data and displayes result of the valiudation to the user. Saves the form data only if data is valid.
        /// </summary>
        /// <returns><c>true</c> if all data are filled in correctly, <c>false</c> otherwise.</returns>
        private bool AddUpdate()
        {
            // Only add and update modes save; in any other mode this returns true without saving.
            if (FormMode == SboFormMode.fm_ADD_MODE || FormMode == SboFormMode.fm_UPDATE_MODE)
            {
                if (!SaveFormData(CurrentCycleCountTask))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Misc.

        /// <summary>
        /// Route methods to enable menu by given menu id.
        /// </summary>
        /// <param name="menuId">Menu id</param>
        /// <param name="enable">True if enabled</param>
        private void EnableOrDisableMenu(string menuId, bool enable)
        {
            if (enable)
                EnableMenu(menuId);
            else
                DisableMenu(menuId);
        }

        #endregion

        /// <summary>
        /// The task shown on the form. Each load and save replaces it, and the filter, recount,
        /// navigation and refresh handlers read it or copy into it.
        /// </summary>
        public TordeniaCycleCountTaskMov CurrentCycleCountTask { get; set; }
        #region Control declarations

        /// <summary>
        /// Dummy control to fix the issue after a formatted search is executed - refreshes all the other controls on the form
        /// (only problea with EditTexts - also with emitEvent = true this did not refresh)
        /// </summary>
        private SboEditText m_dummy;

        /// <summary>
        /// Button with OK label which submit the changes on form and goes from add to find mode
        /// </summary>
        private SboButton m_okButton;

        /// <summary>
        /// Button with Cancel label which leaves the choose from list mode or closes the form
        /// </summary>
        private SboButton m_cancelButton;

        /// <summary>
        /// Last button clicked by the user.
        /// </summary>
        private string m_lastButtonClicked;

        /// <summary>
        /// Button with Filter label which starts the filter task lines response
        /// </summary>
        private SboButton m_filterButton;

        /// <summary>
        /// Button with Recount Task label which start recount process.
        /// </summary>
        private SboButton m_recountTaskButton;



        /// <summary>
        /// StaticText with "From location" label of the searching location
        /// </summary>
        private SboStaticText m_fromLocationStaticText;

        /// <summary>
        /// EditText of the FromLocation
        /// </summary>
        private SboEditText m_fromLocationEditText;

        /// <summary>
        /// StaticText with "To location" label of the searching location.
        /// </summary>
        private SboStaticText m_toLocationStaticText;

        /// <summary>
        /// EditText of searching locations.
        /// </summary>
        private SboEditText m_toLocationEditText;

        /// <summary>
        /// Choose from list for PrincipalID
        /// </summary>
        private SboChooseFromList m_principalIDChooseFromList;

        /// <summary>
        /// Datasource used to bind the company edittext to value of its selection inside chooseFromList.
        /// </summary>
        private SboUserDataSource m_principalIDDataSource;

        /// <summary>
        /// StaticText with "Principal ID" label
        /// </summary>
        private SboStaticText m_principalIDStaticText;

        /// <summary>
        /// EditText of principal ID
        /// </summary>
        private SboEditText m_principalIDEditText;

        /// <summary>
        /// Linked button to the PrincipalID edit text
        /// </summary>
        private SboLinkedButton m_principalIDLinkedButton;

        /// <summary>
        /// StaticText with "Name" label of the principal
        /// </summary>
        private SboStaticText m_principalNameStaticText;

        /// <summary>
        /// EditText of PrincipalName
        /// </summary>
        private SboEditText m_principalNameEditText;        

        /// <summary>
        /// StaticText with Remarks label.
        /// </summary>
        private SboStaticText m_remarksStaticText;

        /// <summary>
        /// MultiLineEditText with Remarks label.
        /// </summary>
        private SboMultiLineEditText m_remarksMultiLineEditText;

        /// <summary>
        /// StaticText with Document Entry label.
        /// </summary>
        private SboStaticText m_docEntryStaticText;

        /// <summary>
        /// EditText with document entry of Cycle count task creation document.
        /// </summary>
        private SboEditText m_docEntryEditText;

        /// <summary>
        /// StaticText with document status description.
        /// </summary>
        private SboStaticText m_statusStaticText;

        /// <summary>
        /// Combobox for document status.
        /// </summary>
        private SboComboBox m_statusComboBox;

        /// <summary>
        /// CheckBox for todays picked stock.
        /// </summary>
        private SboCheckBox m_todaysPickedStockCheckbox;

        /// <summary>
        /// CheckBox for showing only differences.
        /// </summary>
        private SboCheckBox m_showOnlyDifferencesStockCheckbox;

        /// <summary>
        /// StaticText with description of Version.
        /// </summary>
        private SboStaticText m_versionStaticText;

        /// <summary>
        /// EditText with version of the cycle count task.
        /// </summary>
        private SboEditText m_versionEditText;

        /// <summary>
        /// DataTable containing all the lines of the Task lines mattrix.
        /// </summary>
        private SboDataTable m_taskLinesDataTable;

        /// <summary>
        /// DataTable containing all the lines of the Choose from list matrix.
        /// </summary>
        private SboDataTable m_chooseFromListDataTable;

        /// <summary>
        /// Matrix in which we display the task lines.
        /// </summary>
        private SboMatrix m_taskLinesMatrix;

        /// <summary>
        /// Matrix in which we display the found cycle count tasks.
        /// </summary>
        private SboMatrix m_chooseFromListMatrix;

        /// <summary>
        /// CheckBox Column for the task lines response
        /// </summary>
        private SboMatrixCheckBoxColumn m_taskLinesMatrixCheckBoxColumn;

        /// <summary>
        /// Line number column for the task lines response
        /// </summary>
        private SboMatrixEditTextColumn m_taskLinesMatrixLineNumColumn;

        /// <summary>
        /// Column for the location code in task lines matrix.
        /// </summary>
        private SboMatrixEditTextColumn m_taskLinesMatrixLocationCodeColumn;

        /// <summary>
        /// Column for the item code in task lines matrix.
        /// </summary>
        private SboMatrixLinkedButtonColumn m_taskLinesMatrixLinkItemCodeColumn;

        /// <summary>
        /// Column for the item name in task lines matrix.
        /// </summary>
        private SboMatrixEditTextColumn m_taskLinesMatrixItemNameColumn;

        /// <summary>
        /// Column for the batch number in task lines matrix.
        /// </summary>
        private SboMatrixEditTextColumn m_taskLinesMatrixBatchNumberColumn;

        /// <summary>
        /// Column for the expiry date in task lines matrix.
        /// </summary>
        private SboMatrixEditTextColumn m_taskLinesMatrixExpiryDateColumn;

        /// <summary>
        /// Column for the ItriKey in task lines matrix.
        /// </summary>
        private SboMatrixEditTextColumn m_taskLinesMatrixItriKeyColumn;

        /// <summary>
        /// Column for the counted quantity in task lines matrix.
        /// </summary>
        private SboMatrixEditTextColumn m_taskLinesMatrixCountedQuantityColumn;

        /// <summary>
        /// Column for the quantity on location in task lines matrix.
        /// </summary>
        private SboMatrixEditTextColumn m_taskLinesMatrixQuantityOnLocationColumn;

        /// <summary>
        /// Column for the difference quantity in task lines matrix.
        /// </summary>
        private SboMatrixEditTextColumn m_taskLinesMatrixDifferenceColumn;

        /// <summary>
        /// StaticText with Time label of the from time EditText.
        /// </summary>
        private SboStaticText m_fromTimeStaticText;

        /// <summary>
        /// EditText with the from time.
        /// </summary>
        private SboEditText m_fromTimeEditText;

        /// <summary>
        /// StaticText with To label of the to time EditText.
        /// </summary>
        private SboStaticText m_toTimeStaticText;

        /// <summary>
        /// EditText with the to time.
        /// </summary>
        private SboEditText m_toTimeEditText;

        #endregion

        #region Fiels

        /// <summary>
        /// Logger for this class
        /// </summary>
        private static readonly ILog s_log = LogProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Converts DocStatus into the status combo value in LoadFormData.
        /// </summary>
        private readonly TordeniaDocumentStatusConvertor m_statusConvertor = new TordeniaDocumentStatusConvertor();
        /// <summary>
        /// Turns checkbox states into the column values passed to the search query.
        /// </summary>
        private readonly SboBooleanConvertor m_booleanConvertor = new SboBooleanConvertor();
        /// <summary>
        /// Filled once in Initialize; its order fixes the list matrix columns.
        /// </summary>
        private readonly List<string> m_chooseFromListSelectColumns = new List<string>();

        /// <summary>
        /// True while the list of found tasks replaces the normal controls.
        /// </summary>
        private bool m_chooseFromListMode;
        private bool m_isContentChanged;
        /// <summary>
        /// Carries the before-phase answer of OnAddPressed over to its after phase.
        /// </summary>
        private bool m_isAddCancelled;
        /// <summary>
        /// Computed in EnableControls, where it only feeds the enabled state of the status combo.
        /// </summary>
        private bool m_enableEditCycleCountTask;
        /// <summary>
        /// Y or N, passed to every line query as the check state for the lines. The header
        /// double-click toggles it, and Navigate resets it to Y.
        /// </summary>
        private string m_isChecked = "Y";

        #endregion

        #region Definitions

        /// <summary>
        /// Privte class for form definitions, avoiding duplicated code. Could be changed
        /// to separate public class, so that it can be accessed form elsewhere.
        /// </summary>
        private static class Definitions
        {
            #region Control id definitions

            /// <summary>
            /// ID of the off-screen dummy edit text, which SwitchVisibilityOfControls leaves
            /// unchanged.
            /// </summary>
            public const string DUMMY_ID = "TORDENIA_9999";

            /// <summary>
            /// SwitchVisibilityOfControls matches the Cancel ID below to keep that button as it is
            /// while switching views.
            /// </summary>
            public const string OK_BUTTON_ID = "1";
            public const string CANCEL_BUTTON_ID = "2";
            public const string FILTER_BUTTON_ID = "BTN_001";
            public const string RECOUNT_TASK_BUTTON_ID = "BTN_002";
            

            public const string FROM_LOCATION_STATIC_TEXT_ID = "PMXS_001";
            public const string FROM_LOCATION_EDIT_TEXT_ID = "PMXC_001";

            public const string TO_LOCATION_STATIC_TEXT_ID = "PMXS_002";
            public const string TO_LOCATION_EDIT_TEXT_ID = "PMXC_002";

            public const string PRINCIPALID_STATIC_TEXT_ID = "PMXS_003";
            public const string PRINCIPALID_LINKED_BUTTON_ID = "PMXL_003";
            public const string PRINCIPALID_EDIT_TEXT_ID = "PMXC_003";

            public const string PRINCIPAL_NAME_STATIC_TEXT_ID = "PMXS_004";
            public const string PRINCIPAL_NAME_EDIT_TEXT_ID = "PMXC_004";

            public const string REMARKS_STATIC_TEXT_ID = "PMXS_005";
            public const string REMARKS_MULTILINE_EDIT_TEXT_ID = "PMXC_005";

            public const string DOCENTRY_STATIC_TEXT_ID = "PMXS_006";
            public const string DOCENTRY_EDIT_TEXT_ID = "PMXC_006";

            public const string STATUS_STATIC_TEXT_ID = "PMXS_007";
            public const string STATUS_COMBO_BOX_ID = "PMXC_007";

            public const string TODAYS_PICKEDSTOCK_STATIC_TEXT_ID = "PMXS_008";
            public const string TODAYS_PICKEDSTOCK_CHECK_BOX_ID = "PMXC_008";

            public const string SHOW_DIFFERENCES_STATIC_TEXT_ID = "PMXS_009";
            public const string SHOW_DIFFERENCES_CHECK_BOX_ID = "PMXC_009";

            public const string VERSION_STATIC_TEXT_ID = "PMXS_010";
            public const string VERSION_EDIT_TEXT_ID = "PMXC_010";

            public const string TASK_LINES_MATRIX_ID = "PMXMX_01";
            public const string CHOOSE_FROM_LIST_MATRIX_ID = "PMXMX_02";
            public const string TASK_LINES_MATRIX_LINE_NUMBER_COLUMN_ID = "PMXMC_00";
            public const string TASK_LINES_MATRIX_LOCATION_CODE_COLUMN_ID = "PMXMC_01";
            public const string TASK_LINES_MATRIX_ITEM_CODE_COLUMN_ID = "PMXMC_02";
            public const string TASK_LINES_MATRIX_ITEM_NAME_COLUMN_ID = "PMXMC_03";
            public const string TASK_LINES_MATRIX_BATCHNUMBER_COLUMN_ID = "PMXMC_04";
            public const string TASK_LINES_MATRIX_COUNTED_QUANTITY_COLUMN_ID = "PMXMC_05";
            public const string TASK_LINES_MATRIX_QUANTITY_ON_LOCATION_COLUMN_ID = "PMXMC_06";
            public const string TASK_LINES_MATRIX_DIFFERENCE_COLUMN_ID = "PMXMC_07";
            public const string TASK_LINES_MATRIX_LINK_ITEM_CODE_COLUMN_ID = "PMXML_08";
            public const string TASK_LINES_MATRIX_EXPIRY_DATE_COLUMN_ID = "PMXMC_09";
            public const string TASK_LINES_MATRIX_CHECKBOX_COLUMN_ID = "PMXMC_10";
            public const string TASK_LINES_MATRIX_ITRI_KEY_COLUMN_ID = "PMXMC_11";
            /// <summary>
            /// Prefix for list matrix columns; Initialize appends the suffixes 00 to 09.
            /// </summary>
            public const string CHOOSE_FROM_LIST_MATRIX_COLUMN_ID_PREFIX = "PMXMF_";

            public const string PRINCIPALID_DATA_SOURCE_ID = "PMXDS_06";
            public const string PRINCIPAL_NAME_DATA_SOURCE_ID = "PMXDS_07";
            public const string TODAYS_PICKEDSTOCK_DATA_SOURCE_ID = "PMXDS_08";
            public const string SHOW_DIFFERENCES_DATA_SOURCE_ID = "PMXDS_11";

            public const string PRINCIPAL_ID_CHOOSE_FROM_LIST_ID = "PMXCL_91";

            public const string TASK_LINES_DATA_TABLE_ID = "PMXDT_01";
            public const string CHOOSE_FROM_LIST_DATA_TABLE_ID = "PMXDT_02";
            /// <summary>
            /// These names must match the columns the line queries return, because both
            /// BindDataTable and SaveFormData address the rows by them.
            /// </summary>
            public const string TASK_LINES_DATA_TABLE_CHECKBOX_COLUMN_ID = "Checked";
            public const string TASK_LINES_DATA_TABLE_NUMBER_COLUMN_ID = "LineNum";
            public const string TASK_LINES_DATA_TABLE_LOCATION_CODE_COLUMN_ID = "LocationCode";
            public const string TASK_LINES_DATA_TABLE_ITEM_CODE_COLUMN_ID = "ItemCode";
            public const string TASK_LINES_DATA_TABLE_ITEM_NAME_COLUMN_ID = "ItemName";
            public const string TASK_LINES_DATA_TABLE_BATCHNUMBER_COLUMN_ID = "BatchNumber";
            public const string TASK_LINES_DATA_TABLE_EXPIRY_DATE_COLUMN_ID = "ExpiryDate";
            public const string TASK_LINES_DATA_TABLE_ITRI_KEY_COLUMN_ID = "ItemTransactionalInfoKey";
            public const string TASK_LINES_DATA_TABLE_COUNTED_QUANTITY_COLUMN_ID = "CountedQuantity";
            public const string TASK_LINES_DATA_TABLE_QUANTITY_ON_LOCATION_COLUMN_ID = "QuantityOnLocation";
            public const string TASK_LINES_DATA_TABLE_DIFFERENCE_COLUMN_ID = "Difference";

            public const string FROM_TIME_STATIC_TEXT_ID = "PMXS_011";
            public const string FROM_TIME_EDIT_TEXT_ID = "PMXC_011";

            public const string TO_TIME_STATIC_TEXT_ID = "PMXS_012";
            public const string TO_TIME_EDIT_TEXT_ID = "PMXC_012";
            
            #endregion

            #region Layout definitions

            public const int NEXT_CONTROL_HEIGHT = 15; // Next_Control_Height + Comment_Vspace
            public const int STATIC_WIDTH = 120; // Width of static control, like barcodeEditText next to static barcodeStaticText
            public const int EDIT_WIDTH = 120; // Width of edit text control
            public const int OFFSET_EDIT = 125; // Edit control offset related to width of the static.

            // left positions
            public const int LEFT_STATIC = 5;
            public const int LEFT_EDIT = 130;

            // center positions
            public const int CENTER_STATIC = 275;
            public const int CENTER_EDIT = 400; 
            
            // bulttons
            public const int BUTTON_HEIGHT = 19;
            #endregion

            #region Fake values

            public const string DOCENTRY_FAKE_VALUE = "";
            public const int DOCNUM_FAKE_VALUE = 0;

            #endregion     
        }

        #endregion
    }
}
