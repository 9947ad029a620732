/*
 * Shows one employee's account-group splits in an editable DevExpress grid and writes the edits
 * back to the employee. Setup stores the employee and payroll and builds a four-column DataTable
 * (ESID, SplitNo, AccountGroup id, SplitValue) as the grid's source. While editing, each
 * AccountGroup cell gets a lookup editor built from the payroll's groups, and choosing a group
 * updates the row, numbers new rows and raises the selection events. SaveEmployeeSplits then
 * matches rows to stored splits by ESID, or by SplitNo when ESID is zero; it updates matches, adds
 * the rest and drops stored splits with no row. Editing and saving read the employee and payroll
 * that Setup keeps, and errors are logged and shown in a message box rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Log;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;

namespace RemotePayrollEntryComponents.UI
{
	/// <summary>
	/// Implements IAccountGroupControl by returning itself as the hosted control.
	/// </summary>
	public class EmployeeStandardCostingAccGrps : UserControl, IAccountGroupControl
	{
		#region Constants

		/// <summary>
		/// Positions of the DataTable columns built in CreateEmployeeSplits; the row accessors
		/// below use the same positions as literals.
		/// </summary>
		private const int ESID_COL = 0;
		private const int SPLIT_NO_COL = 1;
		private const int ACCOUNT_GROUP_COL = 2;
		private const int SPLIT_VALUE_COL = 3;

		#endregion

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
		private DevExpress.XtraGrid.GridControl grdAccountGroupSplits;
		private DevExpress.XtraGrid.Views.Grid.GridView grdAccountGroupSplitsView;
		private DevExpress.XtraGrid.Columns.GridColumn colESID;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitNo;
		private DevExpress.XtraGrid.Columns.GridColumn colAccountGroup;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitValue;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
		private DevExpress.XtraGrid.GridSplitContainer gridSplitContainer1;

		/// <summary>
		/// Builds only the designer layout: no dirty callback and no grid defaults, so the fonts,
		/// summaries and numeric editor set in SetGridDefaults are missing.
		/// </summary>
		public EmployeeStandardCostingAccGrps()
		{
			InitializeComponent();
		}

		/// <summary>
		/// SetGridDefaults runs after InitializeComponent because it reads columns the designer
		/// code creates, such as Columns[3] and colSplitValue.
		/// </summary>
		public EmployeeStandardCostingAccGrps( Action dirtyFlagMethod )
			: this()
		{
			this._dirtyFlagMethod = dirtyFlagMethod;
			SetGridDefaults(this.grdAccountGroupSplitsView);
		}

		public DevExpress.XtraGrid.Views.Grid.GridView gridy
		{
			get
			{
				return this.grdAccountGroupSplitsView;
			}
		}

		public UserControl Control
		{
			get
			{
				//This control is everything
				return this;
			}
		}

		public event EventHandler<EmployeeSplitSelectionEventArgs> EmployeeSplitSelectionChanged;
		public event EventHandler<EmployeeSplitSelectionEventArgs> EmployeeSplitSelectionDeleted;

		/// <summary>
		/// A true argument makes the grid editable and false makes it read-only; only the view's
		/// behaviour option changes.
		/// </summary>
		public void SetControlReadOnlyState( bool enabled )
		{
			this.grdAccountGroupSplitsView.OptionsBehavior.ReadOnly = !enabled;	 /*This one puts us into read only mode*/
		}

		public void Setup( Employee employee , Payroll payroll )
		{
			try
			{
				// Replacing the DataSource moves the focused row, and the notify methods return
				// early while this flag is set, so loading raises no selection events.
				this._loading = true;
				this._employee = employee;
				this._payroll = payroll;
				this.RefreshAccountGroupDataSource();
				this._loading = false;
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}
		}

		/// <summary>
		/// Rebuilds employee.EmployeeSplits from the grid rows in place. With one row or none the
		/// list is cleared, not rebuilt, and a null list stays null.
		/// </summary>
		public void SaveEmployeeSplits( ref RemoteEntryWebModels.Employee employee )
		{
			try
			{
				//Don't check stuff if we have deleted all the rows
				if ( this.grdAccountGroupSplitsView.RowCount <= 1 )
				{
					// save the empty list to indicate that the account groups have been removed (CRQ8300).
					employee.EmployeeSplits?.Clear();
				}
				else
				{
					for ( int i = 0 ; i < this.grdAccountGroupSplitsView.RowCount ; i++ )
					{
						// A null row is skipped; null is returned for handles that have no
						// DataRowView behind them.
						DataRowView row = (DataRowView) this.grdAccountGroupSplitsView.GetRow( i );

						if( row == null )
						{
							continue;
						}
						
						// get the split at the required row from the datasource
						EmployeeSplit existingEmpSplit = GetEmployeeSplitAtRow( employee , row );

						if ( existingEmpSplit != null )
						{
							// we need to update a row in the datasource
							UpdateEmployeeSplit( row.Row[ 2 ].ToString() , row.Row[ 3 ].ToString() , ref existingEmpSplit );
						}
						else
						{
							// we need to add a row to the datasource
							this.AddEmployeeSplit( row.Row[ 2 ].ToString() , row.Row[ 3 ].ToString() , row.Row[ 1 ].ToString() , ref employee );
						}
					}

					// finally, remove any EmployeeSplits that exist in the datasource, but are no longer in the grid.
					RemoveEmployeeSplitsNoLongerInTheGrid( ref employee );
				}
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}
		}

		#region Private Methods

		/// <summary>
		/// Called from SetDirtyFlag on edits; null when the parameterless constructor was used.
		/// </summary>
		private Action _dirtyFlagMethod { get; set; }
		private Employee _employee { get; set; }
		private Payroll _payroll { get; set; }
		/// <summary>
		/// True only inside Setup; both notify methods return at once while it is set.
		/// </summary>
		private bool _loading { get; set; }
		/// <summary>
		/// The lookup item that is currently registered with the grid; it is replaced, and the old
		/// one removed, each time CustomRowCellEdit builds a new one.
		/// </summary>
		private RepositoryItemLookUpEdit _accountGroupLookUp;

		/// <summary>
		/// Refreshes the grid's data source with the employee's splits.
		/// </summary>
		private void RefreshAccountGroupDataSource()
		{
			// Replacing the source drops every grid edit that SaveEmployeeSplits has not yet
			// written back.
			this.grdAccountGroupSplits.DataSource = CreateEmployeeSplits( this._employee );
		}

		#region EmployeeSplit Helpers

		/// <summary>
		/// Determine whether the given employee split exists in the grid
		/// </summary>
		/// <param name="employee"></param>
		/// <param name="employeeSplit"></param>
		/// <returns></returns>
		private bool EmployeeSplitExistsInGrid( Employee employee, EmployeeSplit employeeSplit )
		{
			// Each grid row is resolved to a stored split, and that split's ids are compared with
			// the given one. RemoveEmployeeSplitsNoLongerInTheGrid calls this once per stored
			// split, so the work grows with rows times splits. An exception is shown and yields
			// false, so the caller then removes the split.
			try
			{
				for( var i = 0 ; i < this.grdAccountGroupSplitsView.RowCount ; ++i )
				{
					DataRowView row = (DataRowView) this.grdAccountGroupSplitsView.GetRow( i );
					EmployeeSplit esFromRow = GetEmployeeSplitAtRow( employee , row );

					if( esFromRow != null && 
						MatchSplitPredicate(employeeSplit, esFromRow.ESID, esFromRow.SplitNo))
						return true;
				}
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}
			return false;
		}

		/// <summary>
		/// Find the EmployeeSplit represented by the given row
		/// </summary>
		/// <param name="employee">parent Employee of all EmployeeSplits</param>
		/// <param name="row">row representing wanted EmployeeSplit</param>
		/// <returns></returns>
		private EmployeeSplit GetEmployeeSplitAtRow( Employee employee , DataRowView row )
		{
			// Returns null when the row's ids don't parse, when the list is null, or when no
			// stored split matches.
			EmployeeSplit splitFromRow = null;

			try
			{
				long csesid = 0;
				int csplitNo = 0;

				if( GetESIDAndSplitNoFromRow( employee , row , out csesid , out csplitNo )  && employee.EmployeeSplits != null)
				{
					// Returns the employee's own object, not a copy, so callers that change it
					// change the stored split.
					splitFromRow = employee.EmployeeSplits.FirstOrDefault(
							x => MatchSplitPredicate( x , csesid , csplitNo ) );
				}
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}

			return splitFromRow;
		}

		/// <summary>
		/// Get the ESID and SplitNo for a given row
		/// </summary>
		/// <param name="employee"></param>
		/// <param name="row"></param>
		/// <param name="esid">Out. if the value is valid, then it will be set. Otherwise 0.</param>
		/// <param name="splitNo"></param>
		/// <returns>True if either ESID or SplitNo is valid</returns>
		private bool GetESIDAndSplitNoFromRow( Employee employee , DataRowView row , out long esid , out int splitNo )
		{
			// Both outputs start at zero so a failed parse leaves zero, which MatchSplitPredicate
			// treats as no value.
			esid = 0;
			splitNo = 0;

			try
			{
				// The non-short-circuit | runs both TryParse calls, so both outputs are set even
				// when the first fails. Example: a new row with a blank ESID and SplitNo 3 gives
				// esid 0, splitNo 3 and true. A blank cell turns into an empty string, which fails
				// to parse.
				if ( row != null && long.TryParse( row.Row[0].ToString( ) , out esid ) | int.TryParse( row.Row[1].ToString( ) , out splitNo ) )
				{
					return true;
				}
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}

			return false;
		}

		/// <summary>
		/// Return true if x.ESID OR x.SplitNo equal the supplied values.
		/// This is not a double check, ESID is undefined for new splits. Who knew, eh?!
		/// </summary>
		/// <param name="x"></param>
		/// <param name="esid"></param>
		/// <param name="splitNo"></param>
		/// <returns></returns>
		private static bool MatchSplitPredicate( EmployeeSplit x , long esid , int splitNo )
		{
			// have to allow for ESID being zero as all new splits seems to have an ESID of zero
			return ( x.ESID == esid && esid > 0 ) || ( x.SplitNo == splitNo && splitNo > 0 && esid <= 0 );
		}

		/// <summary>
		/// Removes splits from the datasource, where the splits are no longer in the grid.
		/// </summary>
		/// <param name="employee"></param>
		private void RemoveEmployeeSplitsNoLongerInTheGrid( ref Employee employee )
		{
			if ( employee.EmployeeSplits.ListIsNotNullOrEmpty( ) )
			{
				// Walks backwards so each Remove shifts only entries already checked.
				for ( var i = employee.EmployeeSplits.Count - 1 ; i >= 0 ; i -- )
				{
					if ( !EmployeeSplitExistsInGrid( employee, employee.EmployeeSplits[i] ) )
					{
						employee.EmployeeSplits.Remove( employee.EmployeeSplits[i] );
					}
				}
			} 
		}

		#endregion

		/// <summary>
		/// Create the table view
		/// </summary>
		private DataTable CreateEmployeeSplits( Employee emp )
		{
			// On failure the partly filled table is still returned, so the grid shows whatever
			// rows were added before the error.
			DataTable NewDataTable = new DataTable();

			try
			{
				//Create Columns
				//First 2 hidden for updating
				NewDataTable.Columns.Add( "ESID" , typeof( Int64 ) );
				NewDataTable.Columns.Add( "SplitNo" , typeof( Int32 ) );

				// A string column: the long AGID is converted to text on insert and parsed back
				// with TryParse wherever it is read.
				NewDataTable.Columns.Add( "AccountGroup" , typeof( System.String ) );
				NewDataTable.Columns.Add( "SplitValue" , typeof( System.Decimal ) );

				// add in the employee splits, ordered by the split no.
				if ( emp.EmployeeSplits != null )
				{
					// Rows are added in ascending SplitNo, so the grid starts out in split order;
					// sorting is switched off later in SetGridDefaults.
					foreach ( EmployeeSplit es in emp.EmployeeSplits.OrderBy( x => x.SplitNo ) )
					{
						NewDataTable.Rows.Add( new object[] {
						es.ESID ,
						es.SplitNo ,
						es.AccountGroup.AGID,
						es.SplitValue  
					} );
					}
				}

				return NewDataTable;
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
				return NewDataTable;
			}
		}

		#region Event Handlers

		/// <summary>
		/// Handles EditValueChanged of the account-group lookup. An AGID below zero is the
		/// "&lt;None&gt;" entry added in CustomRowCellEdit and means remove the row; any other
		/// choice writes the group into the focused row.
		/// </summary>
		private void AccountGroupSelectionChanged( object sender , EventArgs e )
		{
			try
			{
				// Runs before any checks, so every value change marks the owner dirty, even one
				// that ends with no row change.
				SetDirtyFlag( );

				RemoteEntryWebModels.AccountGroup selectedRow = (RemoteEntryWebModels.AccountGroup)( sender as LookUpEdit ).GetSelectedDataRow( );

				if ( selectedRow != null )
				{
					//Get selected indexes
					DataRowView dr = (DataRowView) this.grdAccountGroupSplitsView.GetRow( this.grdAccountGroupSplitsView.FocusedRowHandle );

					if ( selectedRow.AGID < 0 )
					{
						if( dr != null )
						{
							//Delete the account group from the datasource
							EmployeeSplit empSplit = GetEmployeeSplitAtRow( this._employee, dr );

							if( empSplit == null )
							{
								// No stored split matched, so one is built from the row's own ids
								// with the "<None>" AGID and value 0, giving the deleted event
								// something to carry.
								long csesid = 0;
								int csplitNo = 0;

								if( GetESIDAndSplitNoFromRow( this._employee , dr, out csesid , out csplitNo ) )
								{
									empSplit = new EmployeeSplit( csesid , this._employee.EID , csplitNo , selectedRow.AGID, 0 );
								}
							}

							//The user can delete new, blank rows but not ones that already exist
							if( dr.IsNew )
							{
								dr.Row.ClearErrors();
								this.grdAccountGroupSplitsView.SetFocusedRowCellValue(colAccountGroup, null);
							}
							else
							{
								this.NotifyEmployeeSplitSelectionDeleted( sender , empSplit );

								// Example: with RowCount 5, only focused handles 1 and 2 take this
								// branch; handle 0 and the later rows are just deleted.
								if( ( this.grdAccountGroupSplitsView.FocusedRowHandle > 0 ) &&
									( this.grdAccountGroupSplitsView.FocusedRowHandle < this.grdAccountGroupSplitsView.RowCount - 2 ) )
								{
									//If the row we're deleting from is somewhere in the middle, select the account group from the next row
									var agid = ((DataRowView)this.grdAccountGroupSplitsView.GetRow(grdAccountGroupSplitsView.FocusedRowHandle + 1)).Row[2];

									dr.Row.Delete();
									//Do it this way - causes a loop but forces the calculations to run
									this.grdAccountGroupSplitsView.SetFocusedRowCellValue(  this.colAccountGroup , agid );
								}
								else
								{
									dr.Row.Delete();
								}

							}

							this.NotifyEmployeeSplitSelectionChanged( sender );
						}
					}
					else
					{
						// set split value to 100.00 if it's a defult row
						if ( this.grdAccountGroupSplitsView.RowCount == 1 )
						{
							// With a single row that row carries the whole split, so its value is
							// set to 100 and posted, and the footer total is recalculated.
							dr.Row[ 3 ] = 100m;

							this.grdAccountGroupSplitsView.PostEditor( );
							this.grdAccountGroupSplitsView.UpdateCurrentRow( );
							this.grdAccountGroupSplitsView.UpdateSummary( );
						}
						
						// set the datasource
						dr.Row[ 2 ] = selectedRow.AGID;

						//Set the split No for the new row
						this.AddSplitNoToNewRow( this.grdAccountGroupSplitsView.FocusedRowHandle );

						this.NotifyEmployeeSplitSelectionChanged( sender );
					}
				} 
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}
		}

		private void SetDirtyFlag()
		{
			_dirtyFlagMethod?.Invoke();
		}

		/// <summary>
		/// Sets the grid defaults.
		/// </summary>
		/// <param name="gridView">The grid view.</param>
		private void SetGridDefaults( GridView gridView )
		{
			try
			{
				// disable appearance on alternate rows
				gridView.OptionsView.EnableAppearanceEvenRow = false;
				gridView.OptionsView.EnableAppearanceOddRow = false;

				// Selected Row
				gridView.Appearance.FocusedRow.BackColor = Colours.SelectedCardBackColour;
				gridView.Appearance.FocusedRow.Options.UseBackColor = true;

				// Header Column
				gridView.Appearance.HeaderPanel.Font = new Font( gridView.Appearance.HeaderPanel.Font.FontFamily , 10 , gridView.Appearance.HeaderPanel.Font.Style );
				gridView.ColumnPanelRowHeight = 15;

				// Normal Row
				gridView.Appearance.Row.Font = new Font( gridView.Appearance.Row.Font.FontFamily , 10 , gridView.Appearance.Row.Font.Style );
				gridView.RowHeight = 15;

				// Group Row Column
				gridView.Appearance.GroupRow.Font = new Font( gridView.Appearance.GroupRow.Font.FontFamily , 10 , gridView.Appearance.GroupRow.Font.Style );
				gridView.Appearance.GroupFooter.Font = new Font( gridView.Appearance.GroupFooter.Font.FontFamily , 10 , gridView.Appearance.GroupFooter.Font.Style );
				gridView.GroupRowHeight = 15;

				//Footer Panel
				gridView.Appearance.FooterPanel.Font = new Font( gridView.Appearance.FooterPanel.Font.FontFamily , 10 , gridView.Appearance.FooterPanel.Font.Style );
				gridView.FooterPanelHeight = 15;

				//Horizontal Lines
				gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;

				//Vertical Lines
				gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;

				//Column size
				gridView.Columns[3].MaxWidth = 75;
				gridView.OptionsView.ColumnAutoWidth = true;
				gridView.OptionsCustomization.AllowColumnMoving = false;

				//Allows Row Add / Delete
				gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
				gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;

				gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;

				//Column Menu
				gridView.OptionsMenu.EnableColumnMenu = false;
				gridView.OptionsMenu.EnableFooterMenu = false;
				gridView.OptionsCustomization.AllowColumnResizing = false;
				gridView.OptionsView.ShowGroupPanel = false;
				this.grdAccountGroupSplits.UseEmbeddedNavigator = false;

				//Field Filter
				gridView.OptionsCustomization.AllowFilter = false;
				gridView.OptionsCustomization.AllowSort = false;

				//Set Summary calcs
				this.colAccountGroup.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				// The format has no placeholder, so the AccountGroup footer shows only the label
				// and the SplitValue footer shows the sum.
				this.colAccountGroup.SummaryItem.DisplayFormat = "Total: ";

				this.colSplitValue.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colSplitValue.SummaryItem.DisplayFormat = "{0:n2}";

				//Force 2 DP
				this.colSplitValue.DisplayFormat.FormatType = FormatType.Numeric;
				this.colSplitValue.DisplayFormat.FormatString = "{0:n2}";

				// Editors open on a mouse down in a focused cell;
				// grdAccountGroupSplitsView_MouseDown goes further and opens them on the first
				// click.
				gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;

				//force textbox for the column to allow us to edit the value
				RepositoryItemTextEdit txt = new RepositoryItemTextEdit
				{
					DisplayFormat =
					{
						FormatType = FormatType.Numeric,
						FormatString = "{0:n2}"
					},
					Mask =
					{
						MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric,
						EditMask = "f"
					}
				};

				colSplitValue.ColumnEdit = txt;
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}
		}

		/// <summary>
		/// Numbers only rows the view flags as new; existing rows keep their SplitNo. Called from
		/// CellValueChanged and after a group is chosen.
		/// </summary>
		private void AddSplitNoToNewRow( int focusedRowHandle )
		{
			try
			{
				DataRowView dr = (DataRowView) this.grdAccountGroupSplitsView.GetRow( focusedRowHandle );

				if( dr == null)
				{
					// This happens when we remove a row if it's empty
					return;
				}

				// Set before the IsNew check, so editing an existing row also marks the owner
				// dirty.
				SetDirtyFlag( );

				if ( dr.IsNew )
				{
					int newSplitNo = 0;

					// Example: rows numbered 1, 2 and 4 give the new row 5; the number is one past
					// the largest in the grid, not the first gap.
					for ( int i = 0 ; i < grdAccountGroupSplitsView.RowCount ; i++ )
					{
						int? rowSplitNo = (int?) this.grdAccountGroupSplitsView.GetRowCellValue( i , "SplitNo" );

						if ( ( rowSplitNo > newSplitNo ) )
						{
							newSplitNo = rowSplitNo.Value;
						}
					}

					newSplitNo++;
					dr.Row[ 1 ] = newSplitNo;
				}
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}
		}

		private void AddEmployeeSplit( string agid , string splitValue , string rowSplitNo , ref Employee employee )
		{
			try
			{
				EmployeeSplit es = new EmployeeSplit();

				//Need to ensure this is unique
				int? newSplitNo = null;
				if ( employee.EmployeeSplits.ListIsNotNullOrEmpty( ) )
				{
					// Without a number from the grid, the new SplitNo is one past the largest
					// stored. Example: stored SplitNos 1, 2 and 5 give 6; an empty or null list
					// gives 1.
					newSplitNo = employee.EmployeeSplits.Select( x => x.SplitNo ).Max( ) + 1;
				}

				// The SplitNo the grid gave the row is kept, so the removal pass can match the
				// split to its row. No stored split has that number, or the row would have matched.
				int gridSplitNo;
				es.SplitNo = int.TryParse( rowSplitNo , out gridSplitNo ) && gridSplitNo > 0 ? gridSplitNo : newSplitNo ?? 1;

				UpdateEmployeeSplit( agid , splitValue , ref es );

				employee.AddEmployeeSplit( es );
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}
		}

		/// <summary>
		/// Fields change only when their text parses: an AGID that is not a number or not one of
		/// the payroll's groups leaves the group as it was, and a blank split value keeps the old
		/// SplitValue.
		/// </summary>
		private void UpdateEmployeeSplit( string agid , string splitValue , ref EmployeeSplit empSplit )
		{
			try
			{
				long validAgid = 0;

				if ( long.TryParse( agid , out validAgid ) )
				{
					// Reads _payroll, so this needs Setup to have run first.
					var accGroup = this._payroll.AccountGroups.FirstOrDefault(x => x.AGID == validAgid);

					if ( accGroup != null )
					{
						empSplit.AccountGroup = accGroup;
						empSplit.AGID = validAgid;
					}
				}

				decimal validSplitValue = 0;

				if ( decimal.TryParse( splitValue , out validSplitValue ) )
				{
					empSplit.SplitValue = validSplitValue;
				}
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}
		}

		/// <summary>
		/// Creates the employee split.
		/// </summary>
		/// <param name="rowHandle">The row handle.</param>
		/// <returns>The selected employee split.</returns>
		private EmployeeSplit CreateEmployeeSplit( int rowHandle )
		{
			// Builds a detached EmployeeSplit for the focused row to send with
			// EmployeeSplitSelectionChanged; null when there is no row or neither id parses.
			EmployeeSplit empSplit = null;

			DataRowView row = (DataRowView) this.grdAccountGroupSplitsView.GetRow( this.grdAccountGroupSplitsView.FocusedRowHandle );

			//Get the esid and split no
			long esid = 0;
			int splitNo = 0;
			int agid = 0;

			if ( row != null )
			{
				// Same non-short-circuit parse as GetESIDAndSplitNoFromRow, so a new row with only
				// a SplitNo still yields a split.
				if( long.TryParse( row.Row[0].ToString() , out esid ) | int.TryParse( row.Row[ 1 ].ToString() , out splitNo ) )
				{
					empSplit = new EmployeeSplit();

					if( int.TryParse( row.Row[ 2 ].ToString() , out agid ) )
					{
						empSplit.AGID = agid;
					}

					empSplit.SplitNo = splitNo;
					empSplit.ESID = esid;

					// look for analysis in the dataset
					EmployeeSplit es = _employee
						.EmployeeSplits?
						.FirstOrDefault(x => MatchSplitPredicate(x, esid, splitNo));

					// convert the analysis in the dataset to our local type.
					es?.EmployeeSplitAnalyses?
						.ForEach(esa => empSplit.AddEmployeeSplitAnalysis(new EmployeeSplitAnalysis
						{
							AEID = esa.AEID,
							ALID = esa.ALID,
							ESID = esa.ESID,
							PDID = esa.PDID,
							SID = esa.SID
						}));
				}
			}

			return empSplit;
		}

		/// <summary>
		/// Displays the error message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="caption">The caption.</param>
		private void ShowErrorMessage( string message , string caption )
		{
			MessageBox.Show( message , caption );
		}

		#region Notify

		/// <summary>
		/// Notifies the employee split selection changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="focusedRowHandle">The focused row handle.</param>
		private void NotifyEmployeeSplitSelectionChanged( object sender , int? focusedRowHandle = null )
		{
			// Both notify methods return while Setup is loading, so focus changes caused by a new
			// DataSource don't reach listeners.
			if( this._loading )
			{
				return;
			}

			if( focusedRowHandle == null)
			{
				focusedRowHandle = this.grdAccountGroupSplitsView.FocusedRowHandle;
			}

			EmployeeSplit empSplit = CreateEmployeeSplit( (int) focusedRowHandle );
			EmployeeSplitSelectionChanged?.Invoke( sender , new EmployeeSplitSelectionEventArgs( empSplit ) );
		}

		/// <summary>
		/// Notifies the employee split selection deleted.
		/// </summary>
		/// <param name="sender">The sender.</param>
		private void NotifyEmployeeSplitSelectionDeleted( object sender , EmployeeSplit empSplit )
		{
			if( this._loading )
			{
				return;
			}

			// When empSplit came from GetEmployeeSplitAtRow it is the employee's own object, so
			// its analyses are cleared in the stored list as well.
			if( empSplit != null )
			{
				empSplit.EmployeeSplitAnalyses = null;
				EmployeeSplitSelectionDeleted?.Invoke( sender , new EmployeeSplitSelectionEventArgs( empSplit ) );
			}
		}

		#region Event Handlers (gridview)

		/// <summary>
		/// A row whose group cell is blank, not a number or not above zero fails. New rows are
		/// dropped silently, while saved rows are marked invalid. The column error is shown only
		/// when the grid has more than one row.
		/// </summary>
		private void grdAccountGroupSplitsView_ValidateRow( object sender, ValidateRowEventArgs e )
		{
			DevExpress.XtraGrid.Views.Grid.GridView grv = sender as DevExpress.XtraGrid.Views.Grid.GridView;

			DevExpress.XtraGrid.Columns.GridColumn accountGroupColumn = grv.Columns[colAccountGroup.FieldName];

			Int64 agid = 0;

			if (!Int64.TryParse(grv.GetRowCellValue(e.RowHandle, accountGroupColumn).ToString(), out agid) || agid <= 0)
			{
				if (((DataRowView)e.Row).IsNew)
				{
					((DataRowView)e.Row).Delete();
				}
				else
				{
					e.Valid = false;

					if (grv.RowCount > 1)
					{
						grv.SetColumnError(accountGroupColumn, "Please select an Account Group");
					}
				}
			}
		}

		private void grdAccountGroupSplitsView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
		{
			// Stops the grid's own error dialog, so the column error set in ValidateRow is the
			// only sign that a row is invalid.
			e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
		}

		private void grdAccountGroupSplitsView_CellValueChanged( object sender, CellValueChangedEventArgs e )
		{
			this.AddSplitNoToNewRow( e.RowHandle );
		}

		private void grdAccountGroupSplitsView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// A blank split cell shows "0.00" but stays blank in the table, and SaveEmployeeSplits
			// then leaves that split's value unchanged.
			if (e.Column.FieldName == colSplitValue.FieldName)
			{
				if (e.Value == null || String.IsNullOrWhiteSpace(e.Value.ToString()))
				{
					e.DisplayText = "0.00";
				}
			}
		}

		private void grdAccountGroupSplitsView_KeyPress(object sender, KeyPressEventArgs e)
		{
			int validNumber = 0;

			// Cancels every key the view receives except the digits, '.' and ','.
			if ((!int.TryParse(e.KeyChar.ToString(), out validNumber)) && !".,".Contains(e.KeyChar.ToString()))
			{
				e.Handled = true;
			}
		}

		private void grdAccountGroupSplitsView_SelectionChanged( object sender, DevExpress.Data.SelectionChangedEventArgs e )
		{
		}

		private void grdAccountGroupSplitsView_RowClick( object sender, RowClickEventArgs e )
		{
			this.NotifyEmployeeSplitSelectionChanged( sender );
		}

		private void grdAccountGroupSplitsView_CustomRowCellEdit( object sender , CustomRowCellEditEventArgs e )
		{
			try
			{
				// Runs for each cell the grid asks about; only AccountGroup cells get a freshly
				// built lookup with "<None>" (AGID -1) first and then the payroll's groups.
				if (e.Column.FieldName != colAccountGroup.FieldName)
				{
					return;
				}
				if( this._payroll.AccountGroups != null )
				{
					List< AccountGroup > accountGroups = new List< AccountGroup >();

					accountGroups.Add( new AccountGroup
					{
						AGID = -1 ,
						Name = "<None>"
					} );

					this._payroll.AccountGroups.ForEach( ag => accountGroups.Add( ag ) );

					RepositoryItemLookUpEdit repositoryItemLookUp = new RepositoryItemLookUpEdit();

					repositoryItemLookUp.DisplayMember = "Name";
					repositoryItemLookUp.ValueMember = "AGID";
					repositoryItemLookUp.Columns.Add( new LookUpColumnInfo( "Name" , 0 , "Account Group" ) );
					repositoryItemLookUp.NullText = "";

					// filter out
					if ( this._payroll.MultipleAccountGroupsEnabled && ( !this._payroll.AnalysisLevels.ListIsNotNullOrEmpty() ) )
					{
						repositoryItemLookUp.BeforePopup +=
							new EventHandler( this.AccountGroupLookup_BeforePopup );
					}
					

					repositoryItemLookUp.DataSource = accountGroups;
					repositoryItemLookUp.EditValueChanged +=
						new EventHandler( this.AccountGroupSelectionChanged );

					// The old item is removed before the new one is added, so only one lookup
					// stays registered with the grid.
					if ( this._accountGroupLookUp != null )
					{
						this.grdAccountGroupSplits.RepositoryItems.Remove( this._accountGroupLookUp );
					}
					this._accountGroupLookUp = repositoryItemLookUp;
					this.grdAccountGroupSplits.RepositoryItems.Add( repositoryItemLookUp );
					e.RepositoryItem = repositoryItemLookUp;

					this.grdAccountGroupSplitsView.CloseEditor();

					this.grdAccountGroupSplitsView.RefreshRowCell( e.RowHandle , e.Column  );
				}
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}
		}

		/// <summary>
		/// Removes from the dropdown every group already used in some row, the current row's own
		/// group included. Example: rows holding AGIDs 3 and 7 leave "&lt;None&gt;" and the other
		/// groups. The list is the one created in CustomRowCellEdit, so the removals last until a
		/// new lookup is built.
		/// </summary>
		private void AccountGroupLookup_BeforePopup( object sender , EventArgs e )
		{
			try
			{
				LookUpEdit lookUpEdit = sender as LookUpEdit;
				List< AccountGroup > currentAccountgroups = lookUpEdit.Properties.DataSource as List< AccountGroup >;

				// for every row in the grid, get the account option for that row.
				// then figure out which account groups to remove from the dropdown list.
				for ( int i = 0; i < this.grdAccountGroupSplitsView.RowCount; i++ )
				{
					DataRowView row = (DataRowView) this.grdAccountGroupSplitsView.GetRow( i );
					if ( row != null )
					{
						long validAgid = 0;
						long.TryParse( row.Row[ 2 ].ToString( ) , out validAgid );
						// "<None>" and blank cells are never removed, since only positive ids are
						// looked up.
						if ( validAgid > 0 )
						{
							AccountGroup ag = currentAccountgroups.FirstOrDefault(w => w.AGID == validAgid);

							if ( ag != null )
							{
								currentAccountgroups.Remove( ag );
							}
						}
					}
				}

				lookUpEdit.Properties.DataSource = currentAccountgroups;
			}
			catch ( Exception ex )
			{
				Logger.LogException( ex );
				ShowErrorMessage( ex.Message , Utils.UnexpectedErrorMessage() );
			}
		}

		private void grdAccountGroupSplitsView_FocusedRowChanged( object sender , FocusedRowChangedEventArgs e )
		{
			this.NotifyEmployeeSplitSelectionChanged( sender , e.FocusedRowHandle );
		}

		private void grdAccountGroupSplitsView_CustomDrawFooterCell( object sender , FooterCellCustomDrawEventArgs e )
		{
			// Right-aligns the footer cells of both summary columns, found by column Name rather
			// than by reference.
			if ( e.Column.Name == "colAccountGroup" )
			{
				e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			}

			if ( e.Column.Name == "colSplitValue" )
			{
				e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			}
		}

		private void grdAccountGroupSplitsView_MouseDown( object sender, MouseEventArgs e )
		{
			// Makes one click both focus a cell and open its editor: the lookup popup or the text
			// editor opens through BeginInvoke, after the grid has finished with the mouse event.
			GridHitInfo info = this.grdAccountGroupSplitsView.CalcHitInfo( e.Location );

			if ( info.InRowCell )
			{
				this.grdAccountGroupSplitsView.FocusedRowHandle = info.RowHandle;
				this.grdAccountGroupSplitsView.FocusedColumn = info.Column;
								
				this.grdAccountGroupSplitsView.ShowEditor();

				if ( grdAccountGroupSplitsView.ActiveEditor is LookUpEdit )
				{
					this.BeginInvoke( new Action( ( ) =>
					{
						( this.grdAccountGroupSplitsView.ActiveEditor as LookUpEdit )?.ShowPopup();
					}
					) );
				}
				else
				{
					this.BeginInvoke( new Action( ( ) =>
					{
						this.grdAccountGroupSplitsView.ShowEditorByMouse();
					}
					) );
				}
			}
		}

		private void grdAccountGroupSplits_EditorKeyDown(object sender, KeyEventArgs e)
		{			
			// On Tab, focus is copied from the control's focused view to this view, and the editor
			// is reopened once the key has been handled.
			GridView view = (sender as DevExpress.XtraGrid.GridControl).FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
						
			if (e.KeyData == Keys.Tab)
			{
				this.grdAccountGroupSplitsView.FocusedRowHandle = view.FocusedRowHandle;
				this.grdAccountGroupSplitsView.FocusedColumn = view.FocusedColumn;

				this.BeginInvoke(new Action(() =>
				{
					this.grdAccountGroupSplitsView.ShowEditorByMouse();
				}
				));
			}
		}

		#endregion

		#endregion

		#endregion

		#endregion

		#region Component Designer generated code

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: the grid sits inside a split container; ESID and SplitNo are added but
		/// not made visible, so they stay hidden while still holding ids; and the grid events are
		/// wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.grdAccountGroupSplits = new DevExpress.XtraGrid.GridControl();
			this.grdAccountGroupSplitsView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colESID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSplitNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAccountGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSplitValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.gridSplitContainer1 = new DevExpress.XtraGrid.GridSplitContainer();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAccountGroupSplits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAccountGroupSplitsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer1)).BeginInit();
			this.gridSplitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// repositoryItemMemoEdit2
			// 
			this.repositoryItemMemoEdit2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
			// 
			// grdAccountGroupSplits
			// 
			this.grdAccountGroupSplits.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdAccountGroupSplits.Location = new System.Drawing.Point(0, 0);
			this.grdAccountGroupSplits.MainView = this.grdAccountGroupSplitsView;
			this.grdAccountGroupSplits.Name = "grdAccountGroupSplits";
			this.grdAccountGroupSplits.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemDateEdit1,
			this.repositoryItemCheckEdit1,
			this.repositoryItemCheckEdit2,
			this.repositoryItemHyperLinkEdit1});
			this.grdAccountGroupSplits.Size = new System.Drawing.Size(253, 334);
			this.grdAccountGroupSplits.TabIndex = 0;
			this.grdAccountGroupSplits.UseEmbeddedNavigator = true;
			this.grdAccountGroupSplits.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.grdAccountGroupSplitsView});
			this.grdAccountGroupSplits.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.grdAccountGroupSplits_EditorKeyDown);
			// 
			// grdAccountGroupSplitsView
			// 
			this.grdAccountGroupSplitsView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			this.grdAccountGroupSplitsView.Appearance.SelectedRow.Options.UseBackColor = true;
			this.grdAccountGroupSplitsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colESID,
			this.colSplitNo,
			this.colAccountGroup,
			this.colSplitValue});
			this.grdAccountGroupSplitsView.GridControl = this.grdAccountGroupSplits;
			this.grdAccountGroupSplitsView.Name = "grdAccountGroupSplitsView";
			this.grdAccountGroupSplitsView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
			this.grdAccountGroupSplitsView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
			this.grdAccountGroupSplitsView.OptionsView.ColumnAutoWidth = false;
			this.grdAccountGroupSplitsView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.grdAccountGroupSplitsView.OptionsView.ShowFooter = true;
			this.grdAccountGroupSplitsView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.grdAccountGroupSplitsView_RowClick);
			this.grdAccountGroupSplitsView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.grdAccountGroupSplitsView_CustomDrawFooterCell);
			this.grdAccountGroupSplitsView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grdAccountGroupSplitsView_CustomRowCellEdit);
			this.grdAccountGroupSplitsView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.grdAccountGroupSplitsView_SelectionChanged);
			this.grdAccountGroupSplitsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdAccountGroupSplitsView_FocusedRowChanged);
			this.grdAccountGroupSplitsView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grdAccountGroupSplitsView_CellValueChanged);
			this.grdAccountGroupSplitsView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.grdAccountGroupSplitsView_InvalidRowException);
			this.grdAccountGroupSplitsView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.grdAccountGroupSplitsView_ValidateRow);
			this.grdAccountGroupSplitsView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.grdAccountGroupSplitsView_CustomColumnDisplayText);
			this.grdAccountGroupSplitsView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grdAccountGroupSplitsView_KeyPress);
			this.grdAccountGroupSplitsView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdAccountGroupSplitsView_MouseDown);
			// 
			// colESID
			// 
			this.colESID.Caption = "gridColumn1";
			this.colESID.FieldName = "ESID";
			this.colESID.Name = "colESID";
			this.colESID.Width = 20;
			// 
			// colSplitNo
			// 
			this.colSplitNo.Caption = "gridColumn1";
			this.colSplitNo.FieldName = "SplitNo";
			this.colSplitNo.Name = "colSplitNo";
			// 
			// colAccountGroup
			// 
			this.colAccountGroup.Caption = "Account Group";
			this.colAccountGroup.FieldName = "AccountGroup";
			this.colAccountGroup.Name = "colAccountGroup";
			this.colAccountGroup.Visible = true;
			this.colAccountGroup.VisibleIndex = 0;
			// 
			// colSplitValue
			// 
			this.colSplitValue.Caption = "Split";
			this.colSplitValue.FieldName = "SplitValue";
			this.colSplitValue.Name = "colSplitValue";
			this.colSplitValue.Visible = true;
			this.colSplitValue.VisibleIndex = 1;
			// 
			// repositoryItemDateEdit1
			// 
			this.repositoryItemDateEdit1.AutoHeight = false;
			this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.DisplayValueChecked = "Yes";
			this.repositoryItemCheckEdit1.DisplayValueUnchecked = "No";
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// repositoryItemCheckEdit2
			// 
			this.repositoryItemCheckEdit2.AutoHeight = false;
			this.repositoryItemCheckEdit2.DisplayValueChecked = "Yes";
			this.repositoryItemCheckEdit2.DisplayValueUnchecked = "No";
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			// 
			// repositoryItemHyperLinkEdit1
			// 
			this.repositoryItemHyperLinkEdit1.AutoHeight = false;
			this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
			// 
			// gridSplitContainer1
			// 
			this.gridSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridSplitContainer1.Grid = this.grdAccountGroupSplits;
			this.gridSplitContainer1.Location = new System.Drawing.Point(0, 0);
			this.gridSplitContainer1.Name = "gridSplitContainer1";
			this.gridSplitContainer1.Panel1.Controls.Add(this.grdAccountGroupSplits);
			this.gridSplitContainer1.Size = new System.Drawing.Size(253, 334);
			this.gridSplitContainer1.TabIndex = 1;
			// 
			// EmployeeStandardCostingAccGrps
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridSplitContainer1);
			this.Name = "EmployeeStandardCostingAccGrps";
			this.Size = new System.Drawing.Size(253, 334);
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAccountGroupSplits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAccountGroupSplitsView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer1)).EndInit();
			this.gridSplitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
