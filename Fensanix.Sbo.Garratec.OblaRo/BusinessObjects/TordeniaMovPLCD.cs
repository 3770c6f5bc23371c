/*
 * Represents one record of the TORDENIA_MOV_PLCD table, which links a colli to a carrier and an
 * AWB number together with its pick list, sales order, pallet, dimensions and weight. The class
 * attributes bind the type to that table name and to TordeniaMovPLCDProvider. Each property's
 * SboColumnDefinition attribute names its column through the constants in TordeniaMovPLCDTable.
 * Every accessor only reads or writes its backing field, so no value is checked or converted here.
 */
using System.Collections.Generic;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Sbo.Garratec.OblaRo.Providers;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects
{
    /// <summary>
    /// List of Collis linked to a Carrier and ANWB number
    /// </summary>
    [SboBusinessObject(typeof(TordeniaMovPLCDProvider), true, TordeniaBoStyleVersion = 2)]
    [SboObjectType(TordeniaMovPLCDTable.NAME)]
    [SboTableDefinition(TordeniaMovPLCDTable.NAME)]
    public class TordeniaMovPLCD : TordeniaDataInternalKey
    {
        #region Private Members

        /// <summary>
        /// Document entries are plain ints, so an object that was never filled carries 0 in both,
        /// which cannot be told apart from a stored value of 0.
        /// </summary>
        private int m_PickListDocEntry;
        private int m_SalesOrderDocEntry;
        /// <summary>
        /// The three string fields start as null, and TordeniaMovPLCDTable defines no LENGTH
        /// constants for their columns, so no length limit is visible from these definitions.
        /// </summary>
        private string m_ColliID;
        private string m_Carrier;
        private string m_AWBNr;
        /// <summary>
        /// Rate is the only nullable field, so an unset rate stays null and is distinct from 0.0,
        /// unlike Width, Length, Height, Weight and Dg_Quantity, which start at 0.0.
        /// </summary>
        private double? m_Rate;
        private double m_Width;
        private double m_Length;
        private double m_Height;
        private double m_Weight;
        private int m_PalletID;
        private double m_Dg_Quantity;
	
        #endregion

        #region Public Properties

        /// <summary>
        /// PickListDocEntry
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.PickListDocEntry.NAME)]
        public int PickListDocEntry
        {
            get
            {
                return m_PickListDocEntry;
            }
            // Assigns directly without range checks; a 0 or negative entry is accepted and kept.
            set
            {
				m_PickListDocEntry = value;
            }
        }
         
        /// <summary>
        /// SalesOrderDocEntry
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.SalesOrderDocEntry.NAME)]
        public int SalesOrderDocEntry
        {
            get
            {
                return m_SalesOrderDocEntry;
            }
            set
            {
				m_SalesOrderDocEntry = value;
            }
        }
         
        /// <summary>
        /// ColliID
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.ColliID.NAME)]
        public string ColliID
        {
            get
            {
                return m_ColliID;
            }
            set
            {
				m_ColliID = value;
            }
        }
         
        /// <summary>
        /// Carrier
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.Carrier.NAME)]
        public string Carrier
        {
            get
            {
                return m_Carrier;
            }
            set
            {
				m_Carrier = value;
            }
        }
         
        /// <summary>
        /// AWBNr
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.AWBNr.NAME)]
        public string AWBNr
        {
            get
            {
                return m_AWBNr;
            }
            // A null or empty string is stored as given, since nothing here trims or validates the
            // value.
            set
            {
				m_AWBNr = value;
            }
        }
         
        /// <summary>
        /// Rate
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.Rate.NAME)]
        public double? Rate
        {
            get
            {
                return m_Rate;
            }
            // Assigning null clears the rate; any double, including a negative one, is stored
            // unchanged.
            set
            {
				m_Rate = value;
            }
        }
         
        /// <summary>
        /// Width
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.Width.NAME)]
        public double Width
        {
            get
            {
                return m_Width;
            }
            // No unit is attached to the dimensions in this code; the value is stored exactly as
            // passed.
            set
            {
				m_Width = value;
            }
        }

        /// <summary>
        /// Length
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.Length.NAME)]
        public double Length
        {
            get
            {
                return m_Length;
            }
            set
            {
				m_Length = value;
            }
        }

        /// <summary>
        /// Height
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.Height.NAME)]
        public double Height
        {
            get
            {
                return m_Height;
            }
            set
            {
				m_Height = value;
            }
        }

        /// <summary>
        /// Weight
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.Weight.NAME)]
        public double Weight
        {
            get
            {
                return m_Weight;
            }
            set
            {
				m_Weight = value;
            }
        }

        /// <summary>
        /// PalletID
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.PalletID.NAME)]
        public int PalletID
        {
            get
            {
                return m_PalletID;
            }
            set
            {
				m_PalletID = value;
            }
        }
         
        /// <summary>
        /// Dg_Quantity
        /// </summary>
        [SboColumnDefinition(TordeniaMovPLCDTable.Columns.Dg_Quantity.NAME)]
        public double Dg_Quantity
        {
            get
            {
                return m_Dg_Quantity;
            }
            // Held as a double, so fractional quantities are kept without rounding.
            set
            {
				m_Dg_Quantity = value;
            }
        }
        #endregion
    }
}
