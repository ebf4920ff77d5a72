/*
 * Holds the icon-per-type rows in v_datas, each a two-element string array of icon name then type,
 * and serves them to a table. Row keys are positions in v_datas written as decimal strings, so
 * each add, update or delete refreshes the table and keys are re-derived from indices. getXMLDatas
 * turns the rows into one settings element.
 */
using System;
using java.util;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;


namespace com.quavanex.PPRNBregistry.icon.registry.model
{
	public class IconsSettingsModel : CATKeyTableModel
	{
		private CATTable _table = null;
		private Vector v_datas = null;
		private string settingTag = null;

		public IconsSettingsModel(CATTable table, Hashtable iType2icon, Vector iTypes, string iSettingTag)
		{
		_table = table;
		setDatas(iType2icon,iTypes);
		settingTag = iSettingTag;
		}

		/// <summary>
		/// Both arguments must be non-null, or the current rows stay as they are. A type with no
		/// entry in the map gets a null icon.
		/// </summary>
		public virtual void setDatas(Hashtable iType2icon, Vector iTypes)
		{
	        if (iType2icon!=null && iTypes!=null)
	            {
	            // tri des types
	            string[] qi_types = new string[iTypes.size()];
	            iTypes.copyInto(qi_types);
				CATSortServices.sort(qi_types,CATSortServices.getStringComparator(false),true);
	            
	            v_datas = new Vector();
	            for (int i=0; i<qi_types.Length; i++)
	            	{
	            	string[] qi_icon2Type = new string[2];
	            	qi_icon2Type[1] = qi_types[i];
	            	qi_icon2Type[0] = (string) iType2icon.get(qi_icon2Type[1]);
	            	v_datas.addElement(qi_icon2Type);	            		
	            	}
	            refreshContent();
	            }
		}
		public virtual void addRow(string[] row)
		{
			v_datas.addElement(row);
			refreshContent();
		}
		public virtual void updateRow(string[] row, string iKey)
		{
			// The key is parsed as a row index; a non-numeric key makes Int32.Parse throw.
			v_datas.setElementAt(row,Int32.Parse(iKey));
			refreshContent();
		}
		public override int getKeyCount()
		{
			return v_datas.size();
		}
		/// <summary>
		/// Keys are consecutive indices from iOffset: offset 5 with three slots gives "5", "6",
		/// "7".
		/// </summary>
		public override void getKeys(int iOffset, string[] oKeys)
		{
		 	for (int i = 0;i<oKeys.Length;i++)
				oKeys[i] = Convert.ToString(i + iOffset);
		}
		public override int getColumnCount()
		{
		 return 2;
		}
		public override int getType(string iKey, int iColumn)
		{
		 switch(iColumn){
		 // Column 0 reports type 1 and every other column 0; getImage returns the row's icon name
		 // for any column.
		 case 0: return 1;
		}
		return 0;
		}
		public override string getImage(string iKey, int iColumn) 
		{
		 string[] qi_row = (string[]) v_datas.elementAt(Int32.Parse(iKey));
		 return qi_row[0];
		}

		public override string getColumnTitle(int iColumn)
		{
			if (iColumn == 0)
				return (_table!=null)?_table.getNLS("ColumnType", "Icon"):"Icon";
			else
				if (iColumn == 1)
					return (_table!=null)?_table.getNLS("ColumnType", "Type"):"Type";
			return "";
		}

		public override string getCell(string iKey, int iColumn)
		{
			string[] qi_row = (string[]) v_datas.elementAt(Int32.Parse(iKey));
			switch (iColumn) {
	            case 0:
	                return qi_row[0];
	            case 1:
	                return qi_row[1];
			}
			return "??";
		}
		public virtual void deleteRows(string[] selectedKeys)
		{
			int[] qi_indexes = new int[selectedKeys.Length];
			for (int i=0; i<selectedKeys.Length; i++)
				qi_indexes[i] = Int32.Parse(selectedKeys[i]);
			// Removing from the highest index down keeps the lower indices valid: keys "3" and "1"
			// on five rows remove row 3, then row 1.
			Array.Sort(qi_indexes);
			for (int i=qi_indexes.Length-1; i>=0; i--)
				v_datas.removeElementAt(qi_indexes[i]);
			refreshContent();
		}
		public virtual java.lang.StringBuffer getXMLDatas()
		{
	        // A row {"a.png","Part"} adds <Icon name="a.png" types="Part"/> inside an element
	        // named by settingTag.
	        java.lang.StringBuffer qi_result = new java.lang.StringBuffer("<?xml version=\"1.0\" encoding=\"UTF-8\"?><"+settingTag+">");
            int qi_limit = v_datas.size();
            for (int i=0; i<qi_limit; i++)
                {
                string[] qi_row = (string[]) v_datas.elementAt(i);
                qi_result.append("<Icon name=\""+qi_row[0]+"\" types=\""+qi_row[1]+"\"/>");
                }
            qi_result.append("</"+settingTag+">");
            return qi_result;
		}
	}
}
