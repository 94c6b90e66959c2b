/*
 * Defines what goes into and comes out of the field edit dialog. The output's constructor creates
 * a new field, plan and restriction object, so none of them starts null.
 */
using SnapPlus.DejaDAL;
using System.Collections.Generic;

namespace SnapPlusV2.Dialogs
{
	//Field Edit dialog
	public class TDialogFieldEditInput
	{
		//general inputs
		public int Year { get; set; }
		public bool AddField { get; set; }

		//inputs
		public Fields Field { get; set; }
		public string FieldName { get; set; }

		//status bar information
		public string Title { get; set; }
		public string Caption { get; set; }


		//combobox data
		public List<string> Counties { get; set; }	
		public List<string> SubFarms { get; set; }


		/// <summary>
		/// Only AddField is set here, so Field, the text values and both combobox lists stay null
		/// until the caller fills them.
		/// </summary>
		public TDialogFieldEditInput()
		{
			AddField = false;
		}
	}

	public class TDialogFieldEditOutput
	{
		public bool AddField { get; set; }
		public Fields EditField { get; set; }
		public FieldPlans EditPlan { get; set; }
		public FieldRestrictions EditRest { get; set; }

		public TDialogFieldEditOutput()         
		{
			AddField = false;
			EditField = new Fields();
			EditPlan = new FieldPlans();
			EditRest = new FieldRestrictions();
		}
	}


}
