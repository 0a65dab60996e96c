/*
 * Holds recipient data as a grid of rows and columns, each column carrying a value and a
 * ColumnType. AddValue grows the grid, and TableRebuild pads every row to the widest row so that
 * column indexes line up. Type lookups read only the first row, which acts as the reference for
 * column types; CheckFirstRowForKeyWors treats it as a header and assigns types from keywords.
 * FoundDuplicatesOnType removes rows whose typed columns repeat an earlier key.
 */
using System;
using System.Collections;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace SMSCExcelAddIn.BusinessLogic {
    [Serializable]
	public class RecipientsDataTable {
	    List<RecipientsDataRow> rows;

        // ReSharper disable once MemberCanBePrivate.Global
        public List<RecipientsDataRow> Rows
        {
            get { return rows; }
            set { rows = value; }
        }

        public RecipientsDataTable() {
			Rows = new List<RecipientsDataRow>();

        }

        /// <summary>
        /// Returns null instead of throwing when the row or column is past the end.
        /// </summary>
        public RecipientsDataColumn this[int row, int column] {
		    get {
		        if (Rows.Count > row)
		            if (Rows[row].Columns.Count > column)
		                return Rows[row].Columns[column];
		        return null;
		    }
		}

		/// <summary>
		/// The row is 1-based. For example, AddValue(3, …) on an empty table adds three rows and
		/// writes to Rows[2]. The rebuild pads widths before the value is added.
		/// </summary>
		public RecipientsDataRow AddValue(int row, int column, string value) {
			for(var i = Rows.Count ; i < row;i++) 
				Rows.Add(new RecipientsDataRow());	
		    TableRebuild();
			Rows[row-1].AddColumn(column, value);
			return Rows[row-1];
		}	
	
		/// <summary>
		/// Rows only grow: with rows of 2 and 4 columns, the first gets 2 empty columns appended.
		/// </summary>
		public void TableRebuild() {
			var uppercell = GetUpperCells();
			for(int i = 0; i < Rows.Count; i++) {
				for(int r = Rows[i].Columns.Count ; r < uppercell ; r++) 
                    Rows[i].Columns.Add(new RecipientsDataColumn());
			}
		}

		/// <summary>
		/// Widest row's column count, 0 for an empty table.
		/// </summary>
		public  int GetUpperCells() {
		    var res = 0;
			for(int i = 0; i < Rows.Count; i++) {
				if(Rows[i].Columns.Count > res) res = Rows[i].Columns.Count;
			}
			return res;
		}

		/// <summary>
		/// Sets the type in every row that has the column, keeping the type uniform down the
		/// column.
		/// </summary>
		public void SetColumnType(int index, ColumnType colType) {
			for(int i = 0 ; i < Rows.Count ; i++) {
				if(Rows[i].Columns.Count > index) {
					Rows[i].Columns[index].ColType = colType;
				}
			}
		}

		/// <summary>
		/// Only row 0 is checked; returns the first matching index, or -1 when there is no match or
		/// the table is empty.
		/// </summary>
		public int GetIndexFromType(ColumnType colType) {
			if(Rows.Count > 0) {
				for(int col = 0 ;col < Rows[0].Columns.Count ;col++) {
					if(Rows[0].Columns[col].ColType == colType) return col;
				}
			}
			return -1;
		}

		public int GetTypeCount(ColumnType colType) {
		    var res = 0;
			if(Rows.Count > 0) {
				for(int col = 0 ;col < Rows[0].Columns.Count ;col++) {
					if(Rows[0].Columns[col].ColType == colType) res++;
				}
			}
			return res;
		}


		public void RemoveTypFromTable(ColumnType colType) {
			for(int i = 0 ; i < Rows.Count ; i++) {	
				for(int j = 0 ; j < Rows[i].Columns.Count ; j++) 
				if(Rows[i].Columns[j].ColType == colType) {
					Rows[i].Columns.RemoveAt(j);
					// RemoveAt shifts the next column into j, so stepping back keeps it from being
					// skipped.
					j--;
				}
			}
		}

		/// <summary>
		/// Types come back in column order; None is skipped and repeats are kept.
		/// </summary>
		public List<ColumnType> GetAllColumnTypes() {
			var res = new List<ColumnType>();
			if(Rows.Count > 0) {
				for(int col = 0 ;col < Rows[0].Columns.Count ;col++) {
					if(Rows[0].Columns[col].ColType != ColumnType.None) {
						res.Add(Rows[0].Columns[col].ColType);
					}
				}
			}
			return res;
		}

		public int GetColumnCount() {
			if(Rows.Count > 0) {
				return Rows[0].Columns.Count;
			} else return 0;
		}

		/// <summary>
		/// Rows are checked from row 0 on, so the first occurrence is kept. For example, types
		/// {Vorname, Nachname} on two rows of "Anna","Berg" both give the key "AnnaBerg", so the
		/// second row is removed and 1 is returned.
		/// </summary>
		public int FoundDuplicatesOnType(ColumnType [] colTypeArray) {
			var res = 0;
			var newHt = new Hashtable();
		    int i;
			for(i = 0 ; i < Rows.Count ; i++) {
				var str = "";
				foreach (var colType in colTypeArray)
				{
				    var col = GetIndexFromType(colType);
					str += Rows[i].Columns[col].Value;
				}
				
				if(!newHt.Contains(str.Trim())) {
					newHt.Add(str.Trim(),0);
				} else {
					res++;
					Rows.Remove(Rows[i]);
					// Stepping back after Remove keeps the row that moved into i from being
					// skipped.
					i--;
				}				
			}
			newHt.Clear();
			newHt = null;
			return res;
		}

		/// <summary>
		/// Matching is on the whole lowercased value, so "HandyNr" matches but "Handy Nr" does not.
		/// A column with no matching keyword keeps its current type.
		/// </summary>
		public void CheckFirstRowForKeyWors() {
			if(Rows.Count > 0) { 
				for(var i = 0 ; i < Rows[0].Columns.Count ; i++) {
					var str = Rows[0].Columns[i].Value;
					if(string.IsNullOrEmpty(str)) {
					} else {
						str = str.ToLower();
                        if (str.Equals("handynr") || str.Equals("handynummer") || str.Equals("mobilenr")) { 
							SetColumnType(i, ColumnType.Handynummer);
						} else {
							if(str.Equals("anrede") || str.Equals("gender")) {
								SetColumnType(i, ColumnType.Anrede);
							} else {
								if(str.Equals("vorname") || str.Equals("firstname")) {
									SetColumnType(i, ColumnType.Vorname);
								} else {
									if(str.Equals("nachname") || str.Equals("lastname")) {
										SetColumnType(i, ColumnType.Nachname);
									} else {
									    if(str.Equals("sendezeit") || str.Equals("senddate") || str.Equals("sendedatum")) {
											SetColumnType(i, ColumnType.Sendezeit);
										} else {
                                            if (str.Equals("smstext") || str.Equals("sms text") || str.Equals("text") || str.Equals("sms-text")) {
												SetColumnType(i, ColumnType.SMSText);
											} else {
												if(str.Equals("sender") || str.Equals("absender")) {
													SetColumnType(i, ColumnType.Absender);
												}
											}
										}
									}
								}
							}							
						}
					}
				}
			}
		}

		/// <summary>
		/// Rows get new column lists, so adding or removing columns in the copy leaves the
		/// original's lists unchanged.
		/// </summary>
		public RecipientsDataTable Copy() {
			var rtn = new RecipientsDataTable();
			for(var i = 0 ; i < Rows.Count ; i++) {
				rtn.Rows.Add(new RecipientsDataRow());
				rtn.Rows[i].ExcelBeginRowRange = Rows[i].ExcelBeginRowRange;
				rtn.Rows[i].ExcelEndRowRange = Rows[i].ExcelEndRowRange;
				rtn.Rows[i].Columns.AddRange(Rows[i].Columns.ToArray());
			}
			return rtn;
		}

	}
}
