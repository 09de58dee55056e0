/*
 * Holds one dated set of cost amounts for a position within a price group. The amounts are an
 * average wage, wages, other costs and six numbered prices, each with a companion formula string.
 * Each amount has a computed counterpart that applies the position's matching surcharge row as a
 * multiplier. The average wage is also scaled by the project's BML value. The totals add these
 * surcharged amounts in different groupings. The project, price group and position are linked
 * through setters that keep the navigation object and key columns in step.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Telerik.WinControls.UI;



namespace QCDatabase.Entities
{
    public class PriceSet : QCDbItem
	{
		public PriceSet() { 
            PriceSetID = Guid.NewGuid();
            Price1 = 0;
			Price2 = 0;
			Price3 = 0;
			Price4 = 0;
			Price5 = 0;
			Price6 = 0;
			PriceOther = 0;
			PriceWages = 0;
			WageAvarage = 0;
            Price1FactorString = "";
            Price2FactorString = "";
            Price3FactorString = "";
            Price4FactorString = "";
            Price5FactorString = "";
            Price6FactorString = "";
            PriceOtherFactorString = "";
            PriceWagesFactorString = "";
            WageAvarageFactorString = "";
            // The date defaults to the local time at construction.
            Date = DateTime.Now;
        }

        public PriceSet ShallowCopy()
        {
            return (PriceSet)this.MemberwiseClone();
        }

		public System.Guid PriceSetID { get; set; }

		public System.Guid ProjectID { get; private set; }


        public virtual Project Project { get; private set; }

        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        #region PriceGroup FK
        public System.Guid? PriceGroup_PriceGroupID { get; private set; }
		public System.Guid? PriceGroup_ProjectID { get; private set; }

        public virtual PriceGroup PriceGroup { get; private set; }

		public void SetPriceGroup(PriceGroup priceGroup)
		{
			PriceGroup = priceGroup;
			PriceGroup_ProjectID = priceGroup?.ProjectID;
			PriceGroup_PriceGroupID = priceGroup?.PriceGroupID;
		}
		#endregion

		#region Position FK
		public System.Guid? Position_PositionID { get; private set; }
		public System.Guid? Position_ProjectID { get; private set; }

        public virtual Position Position { get; private set; }
		public void SetPosition(Position position)
		{
			Position = position;
			Position_ProjectID = position?.ProjectID;
			Position_PositionID = position?.PositionID;
		}
		#endregion

        public DateTime Date { get; set; }
		public double WageAvarage { get; set; }
        public string WageAvarageFactorString { get; set; }
        [NotMapped]
        public double WageAvarageValueInclAdd {
            get
            {
                // The surcharge applies only when the wage is non-zero, a surcharge row exists and
                // a project is set. Otherwise BML alone applies when a project is set. Example:
                // wage 40, BML 1.5 and multiplicator 1.2 give 72. Position is read before Project
                // is checked, so a non-zero wage needs Position set.
                if (WageAvarage != 0 && Position.AddWageAvarageRow != null && Project != null) return WageAvarage * Project.BML * Position.AddWageAvarageRow.ValueMultiplicator;
                else if (Project != null) return WageAvarage * Project.BML;
                else return WageAvarage;
            }
        }
        public double PriceWages { get; set; }
        public string PriceWagesFactorString { get; set; }
        [NotMapped]
        public double PriceWagesInclAdd { 
            get { 
                // A zero amount short-circuits before Position is read, so an all-zero set works
                // without a position. The other surcharged amounts below follow the same pattern.
                // Example: wages 100 with multiplicator 1.1 give 110.
                if (PriceWages != 0 && Position.AddWagesRow != null) return PriceWages * Position.AddWagesRow.ValueMultiplicator;
                else return PriceWages;
            } 
        }
        public double PriceOther { get; set; }
        public string PriceOtherFactorString { get; set; }
        [NotMapped]
        public double PriceOtherInclAdd { get { if (PriceOther != 0 && Position.AddOtherRow != null) return PriceOther * Position.AddOtherRow.ValueMultiplicator;
                else return PriceOther;
            } }
		public double Price1 { get; set; }
        public string Price1FactorString { get; set; }
        [NotMapped]
        public double Price1InclAdd { get { if (Price1 != 0 && Position.Add1Row != null) return Price1 * Position.Add1Row.ValueMultiplicator;
                else return Price1;
            } }
        
        public double Price2 { get; set; }
        public string Price2FactorString { get; set; }
        [NotMapped]
        public double Price2InclAdd
        {
            get
            {
                if (Price2 != 0 && Position.Add2Row != null) return Price2 * Position.Add2Row.ValueMultiplicator;
                else return Price2;
            }
        }

        public double Price3 { get; set; }
        public string Price3FactorString { get; set; }
        [NotMapped]
        public double Price3InclAdd { get { if (Price3 != 0 && Position.Add3Row != null) return Price3 * Position.Add3Row.ValueMultiplicator;
                else return Price3;
            } }
		public double Price4 { get; set; }
        public string Price4FactorString { get; set; }
        [NotMapped]
        public double Price4InclAdd { get { if (Price4 != 0 && Position.Add4Row != null) return Price4 * Position.Add4Row.ValueMultiplicator;
                else return Price4;
            } }
		public double Price5 { get; set; }
        public string Price5FactorString { get; set; }
        [NotMapped]
        public double Price5InclAdd { get { if (Price5 != 0 && Position.Add5Row != null) return Price5 * Position.Add5Row.ValueMultiplicator;
                else return Price5;
            } }

        public double Price6 { get; set; }
        public string Price6FactorString { get; set; }
        [NotMapped]
        public double Price6InclAdd {
            get
            {
                if (Price6 != 0 && Position.Add6Row != null) return Price6 * Position.Add6Row.ValueMultiplicator;
                else return Price6;
            }
        }

        [NotMapped]
        public double PriceWagesInclAddTotal { get { return WageAvarageValueInclAdd + PriceWagesInclAdd + Price1InclAdd + Price2InclAdd; } }

        [NotMapped]
        public double PriceForeignInclAddTotal { get { return PriceWagesInclAdd + Price1InclAdd + Price2InclAdd; } }

        [NotMapped]
        public double PriceOtherInclAddTotal { get { return PriceOtherInclAdd + Price3InclAdd + Price4InclAdd + Price5InclAdd + Price6InclAdd; } }

        [NotMapped]
        public double PriceTotalInclAdd { get { return WageAvarageValueInclAdd + PriceWagesInclAdd + PriceOtherInclAdd + Price1InclAdd + Price2InclAdd + Price3InclAdd + Price4InclAdd + Price5InclAdd + Price6InclAdd; } }
        
        public override string ToString()
        {
            // PriceGroup must be set, since it is read without a null check. A missing position
            // only yields empty brackets.
            return PriceGroup.ToString() + " - [" + Position?.Name + "]";
        }

        #region Base implementations...
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase = "PriceSetRow")
        {
            // With the default base, this yields PriceSetRow_ProjectID = '<guid>',
            // PriceSetRow_PriceSetID = '<guid>'.
            return $" {ForeignKeyBase}_ProjectID = '{ProjectID}', {ForeignKeyBase}_PriceSetID = '{PriceSetID}'";
        }
        #endregion
        
    }
}
