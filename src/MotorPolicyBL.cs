using System;
using System.Data;
using System.Collections.Generic;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Thin pass-through over IMotorPolicyDAL: every public method fetches a data-layer object,
    /// forwards its arguments unchanged and returns the result as is, with no validation or
    /// conversion here.
    /// </summary>
    public class MotorPolicyBL
    {
        //Variable declaration
        DataLib dataLibrary = null;

        /// <summary>
        /// Initiate the data connetion
        /// </summary>
        /// <param name="datalib"> Parameter of the DataLib type</param>
        public MotorPolicyBL(DataLib datalib)
        {
            // The DataLib is kept, not copied or opened here, and is handed to the factory on
            // every call, so all calls on one instance share whatever connection state it holds.
            this.dataLibrary = datalib;
        }

        /// <summary>
        /// Method to deal with layered architecture
        /// </summary>
        /// <returns>Interface object</returns>
        IMotorPolicyDAL GetDALObject()
        {
            // A new data-layer object is requested on each call and never cached, so changing the
            // DataLib field later affects every later call.
            return DALFactory.GetPolicyDAL(dataLibrary);
        }

        /// <summary>
        /// Function to call the data access layer to Save Motor Policy
        /// </summary>
        /// <param name="masterRow">Parameter of the DataRow type</param>
        /// <returns>True or False</returns>
        public bool SaveMotorPolicyData(DataRow masterRow)
        {
            //Variable declaration
            bool IsSaved = false;
            IMotorPolicyDAL objDataLayer = null;

            // The catch block rethrows with a bare throw, which keeps the original stack trace; on
            // failure the caller gets the exception, never the false default.
            try
            {
                //call the function "GetDALObject"
                objDataLayer = this.GetDALObject();

                //call the function "SaveMotorPolicyData" in IMotorPolicyDAL 
                IsSaved = objDataLayer.SaveMotorPolicyData(masterRow);
            }
            catch
            {
                throw;
            }

            // False here can only come from the data layer itself, because any exception has
            // already left the method.
            return IsSaved;
        }

        /// <summary>
        /// Method to call the DAl to get the Unpolicy Details
        /// </summary>
        /// <param name="PoliID">Parameter of the object typr</param>
        /// <param name="ProdID">Parameter of the objwct type</param>
        /// <returns>DataTable</returns>
        public DataTable getUnPolicyMasterRow(Object PoliID, Object ProdID)
        {
            //Variable declaration
            IMotorPolicyDAL objDataLayer = null;
            DataTable dataTable = null;

            // Both ids are typed Object and passed through untouched, so the data layer alone
            // decides which runtime types and null values it accepts.
            try
            {
                //call the function "GetDALObject"
                objDataLayer = this.GetDALObject();

                // calling the data access layer method
                //call the function "getUnPolicyMasterRow" in IMotorPolicyDAL and assign to the DataTable
                dataTable = objDataLayer.getUnPolicyMasterRow(PoliID, ProdID);
            }
            catch
            {
                throw;
            }

            // Null is returned only if the data layer returns null; no empty table is made up
            // here.
            return dataTable;
        }

        /// <summary>
        /// Premium schedule for a vehicle type; the string id goes through as given, including null
        /// or empty.
        /// </summary>
        public DataSet GetPremiumScheduleODLP(String VehiTypeID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Holds a DataSet despite its name; the result may carry more than one table.
            DataSet dataTable = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetPremiumScheduleODLP" in IMotorPolicyDAL and assign to the DataSet
                dataTable = objDAL.GetPremiumScheduleODLP(VehiTypeID);
            }
            catch
            {
                throw;

            }
            return dataTable;
        }

        /// <summary>
        /// Method to call the DAl to get the Load Description
        /// </summary>
        /// <param name="LoadDiscID">Parameter of the Int type</param>
        /// <returns>IDataReader</returns>
        public IDataReader GetRatesByLoadDesc(int LoadDiscID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The reader is handed back open and never closed here, so the caller owns it and must
            // close or dispose it to free its connection.
            IDataReader idr = null;
            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();
                // calling the data access layer method
                //call the function "GetRatesByLoadDesc" in IMotorPolicyDAL and assign to the IDataReader
                idr = objDAL.GetRatesByLoadDesc(LoadDiscID);
            }
            catch
            {
                throw;
            }
            // Returned unread, with no rows consumed, so the caller sees the reader at its first
            // row.
            return idr;
        }

        /// <summary>
        /// Function to call the data access layer for VoluntaryDeductible
        /// </summary>
        /// <param name="VehiTypeID">Parameter of the string type</param>
        /// <returns>DataTable</returns>
        public DataTable GetVoluntaryDeductible(String VehiTypeID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Deductible rows for the vehicle type string, which is passed on without trimming or
            // checks.
            DataTable dt = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetVoluntaryDeductible" in IMotorPolicyDAL and assign to the DataTable
                dt = objDAL.GetVoluntaryDeductible(VehiTypeID);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Function to call the data access layer to Get ServiceTax
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetServiceTax()
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Takes no arguments; which tax row or rows come back is decided in the data layer.
            DataTable dt = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetServiceTax" in IMotorPolicyDAL and assign to the DataTable
                dt = objDAL.GetServiceTax();
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Method to call the DAl to get the Depreciaterate By VehiAge
        /// </summary>
        /// <param name="VehicleAge">Parameter of the DEcimal type</param>
        /// <returns>Object</returns>
        public Object GetDepreciaterateByVehiAge(decimal VehicleAge)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // A single untyped value; callers must test it for null or DBNull before converting it
            // to a number.
            Object obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetDepreciaterateByVehiAge" in IMotorPolicyDAL and assign to the Object
                obj = objDAL.GetDepreciaterateByVehiAge(VehicleAge);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to get the Basic ODPremium
        /// </summary>
        /// <param name="VehicleAge">Parameter of the decimal type</param>
        /// <param name="VehiTypeID">Parameter of the string type</param>
        /// <param name="Zone">Parameter of the string type</param>
        /// <param name="CC">Parameter of the string type</param>
        /// <param name="StartDate">Parameter of the string type</param>
        /// <returns>DataSet</returns>
        public DataSet GetBasicODPremium(decimal VehicleAge, String VehiTypeID, String Zone, String CC, String StartDate)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // All five inputs go straight through; Zone, CC and StartDate stay strings, so any
            // parsing or date format is the data layer's rule.
            DataSet dt = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();
                // calling the data access layer method
                //call the function "GetBasicODPremium" in IMotorPolicyDAL and assign to the DataSet
                dt = objDAL.GetBasicODPremium(VehicleAge, VehiTypeID, Zone, CC, StartDate);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Method to call the DAl to Save the Details of Motor Policy
        /// </summary>
        /// <param name="datarow">Parameter of the Datarow</param>
        /// <param name="dataset">Parameter of the Dataset</param>
        /// <returns>bool</returns>
        public bool SaveMOtorPolicyDetails(DataRow datarow, DataSet dataset, int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The master row, detail set and policy id are saved in one data-layer call; whether
            // that is atomic is decided there.
            bool b = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "SaveMOtorPolicyDetails" in IMotorPolicyDAL and assign to the bool
                b = objDAL.SaveMOtorPolicyDetails(datarow, dataset, PolicyId);
            }
            catch
            {
                throw;
            }

            return b;
        }

        /// <summary>
        /// Method to call the DAl to get Motor Policy
        /// </summary>
        /// <param name="PolicyId">Parameter of the int type</param>
        /// <returns>Dataset</returns>
        public DataSet GetMotorPolicy(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // One DataSet for the whole policy; its table order is fixed by the data layer, not
            // here.
            DataSet b = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetMotorPolicy" in IMotorPolicyDAL and assign to the Dataset
                b = objDAL.GetMotorPolicy(PolicyId);
            }
            catch
            {
                throw;
            }
            return b;
        }

        /// <summary>
        /// Method to call the DAl to Get Insurer For Claim
        /// </summary>
        /// <param name="ProdId">Parameter of Int type</param>
        /// <param name="PoliId">Parameter of Int type</param>
        /// <param name="ProdType">Parameter of String type</param>
        /// <returns>DataTable</returns>
        public DataTable GetInsurerForClaim(int ProdId, int PoliId, string ProdType)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Product id, policy id and product type string are forwarded unchanged to pick the
            // insurer.
            DataTable dt = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetInsurerForClaim" in IMotorPolicyDAL and assign to the DataTable
                dt = objDAL.GetInsurerForClaim(ProdId, PoliId, ProdType);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Method to get the Surveyor List
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetSurveyorList()
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Full surveyor list with no filter applied in this layer.
            DataTable dt = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetSurveyorList" in IMotorPolicyDAL and assign to the DataTable
                dt = objDAL.GetSurveyorList();
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        ///  Method to call the DAl to Save Loss Claim Details
        /// </summary>
        /// <param name="drLossDetsils">Parameter of DataRow</param>
        /// <returns>bool</returns>
        public bool SaveLossClaimDetails(DataRow drLossDetsils)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Only the single row passed in is handed on; the caller must fill its columns before
            // calling.
            bool b = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "SaveLossClaimDetails" in IMotorPolicyDAL and assign to the bool
                b = objDAL.SaveLossClaimDetails(drLossDetsils);
            }
            catch
            {
                throw;
            }

            return b;

        }

        /// <summary>
        /// Method to call the DAl to get Surveyor List By ID
        /// </summary>
        /// <param name="SurvID">Parameter of int type</param>
        /// <returns>DataTable</returns>
        public DataTable GetSurveyorListBySurvID(int SurvID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Same source as the full list, narrowed to one surveyor id.
            DataTable dt = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetSurveyorListBySurvID" in IMotorPolicyDAL and assign to the DataTable
                dt = objDAL.GetSurveyorListBySurvID(SurvID);
            }
            catch
            {
                throw;
            }

            return dt;        
        }

        /// <summary>
        /// Method to call the DAl to VehiTypeID By PoliID
        /// </summary>
        /// <param name="PoliID">Parameter of int type</param>
        /// <returns>Object</returns>
        public Object GetVehiTypeIDByPoliID(int PoliID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Untyped result; null or DBNull must be handled by the caller when no policy matches.
            Object obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetVehiTypeIDByPoliID" in IMotorPolicyDAL and assign to the Object
                obj = objDAL.GetVehiTypeIDByPoliID(PoliID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to get the Motor Policy For Renewal By Month
        /// </summary>
        /// <param name="Param">Prameter of Parameters type</param>
        /// <returns>DataTable</returns>
        public DataTable GetMotoPolicyForRenewalByMonth(Parameters Param)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The Parameters object is passed by reference and not inspected here, so the caller
            // must set every field the data layer reads.
            DataTable dt = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetMotoPolicyForRenewalByMonth" in IMotorPolicyDAL and assign to the DataTable
                dt = objDAL.GetMotoPolicyForRenewalByMonth(Param);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Customer type rows for one member id, forwarded without checks.
        /// </summary>
        public DataTable GetCustomerTypeByMemberID(int MembID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Stays null unless the data layer returns a table.
            DataTable dt = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetCustomerTypeByMemberID" in IMotorPolicyDAL and assign to the DataTable
                dt = objDAL.GetCustomerTypeByMemberID(MembID);
            }
            catch
            {
                throw;
            }

            return dt;

        }

        /// <summary>
        /// The deductible amount is an int, so fractional amounts cannot be asked for through this
        /// method.
        /// </summary>
        public Object GetVoulDiscPercByVehiTypeAndAmount(String VehiTypeID, int DeduAmou)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Untyped percentage value; the caller converts it and must handle null or DBNull.
            Object obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();
                // calling the data access layer method
                //call the function "GetVoulDiscPercByVehiTypeAndAmount" in IMotorPolicyDAL and assign to the Object
                obj = objDAL.GetVoulDiscPercByVehiTypeAndAmount(VehiTypeID, DeduAmou);
            }
            catch
            {
                throw;
            }

            return obj;

        }

        /// <summary>
        /// Method to call the DAl to Get Motor Related Details
        /// </summary>
        /// <param name="PolicyId">Parameter of int type</param>
        /// <param name="RiskDate">Parameter of string type</param>
        /// <returns>DataSet</returns>
        public DataSet GetMotorRelatedDetails(int PolicyId, string RiskDate)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The risk date travels as a string, so its format must match what the data layer
            // parses.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetMotorRelatedDetails" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetMotorRelatedDetails(PolicyId, RiskDate);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Save the UNPolicy Detail
        /// </summary>
        /// <param name="masterRow">Parameter of DataRow</param>
        /// <param name="detailData">Parameter of DataSet</param>
        /// <returns>bool</returns>
        public bool SaveUNPolicyDetail(DataRow masterRow, DataSet detailData)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Master row and detail set are forwarded together in one call.
            bool b = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();
                // calling the data access layer method
                //call the function "SaveUNPolicyDetail" in IMotorPolicyDAL and assign to the bool
                b = objDAL.SaveUNPolicyDetail(masterRow, detailData);
            }
            catch
            {
                throw;
            }

            return b;
        }

        /// <summary>
        /// Products for one insurer id.
        /// </summary>
        public DataTable GetProdByInsuID(int InsuID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Null only when the data layer returns null.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetProdByInsuID" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetProdByInsuID(InsuID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to get the NCB Master
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetNCBMast()
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Master list read with no arguments.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetNCBMast" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetNCBMast();
            }
            catch
            {
                throw;
            }
            return obj;
        }

        /// <summary>
        /// Method to get the SnInsuMast List
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetSnInsuMastList(string Mode)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The Mode string picks the list variant in the data layer; this method does not check
            // it.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetSnInsuMastList" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetSnInsuMastList(Mode);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to get the Product and Master
        /// </summary>
        /// <param name="InsuID">Parameter of int type</param>
        /// <param name="ProdGrouID">Parameter of int type</param>
        /// <returns>DataTable</returns>
        public DataTable GetProdGrouAndMastData(int InsuID, int ProdGrouID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Both ids are forwarded together to select the product group and master data.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetProdGrouAndMastData" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetProdGrouAndMastData(InsuID, ProdGrouID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the Company Name
        /// </summary>
        /// <param name="ProdID">Parameter of int type</param>
        /// <returns>DataTable</returns>
        public DataTable GetInsuCompName(int ProdID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Company name rows for one product id.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetInsuCompName" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetInsuCompName(ProdID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the Search Result
        /// </summary>
        /// <param name="term">Parameter of string type</param>
        /// <returns>DataTable</returns>
        public DataTable GetPolicySearchResult(string term)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The search term is forwarded raw, with no trimming, escaping or length limit in this
            // layer.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetPolicySearchResult" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetPolicySearchResult(term);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the Seath Cap And Fuel Type
        /// </summary>
        /// <param name="VehiID">Parameter of int type</param>
        /// <returns>DataTable</returns>
        public DataTable GetSeatCapAndFuelType(int VehiID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Seat capacity and fuel type rows for one vehicle id.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetSeatCapAndFuelType" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetSeatCapAndFuelType(VehiID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the Page
        /// </summary>
        /// <param name="ProdID">Parameter of int type</param>
        /// <returns>DataTable</returns>
        public DataTable GetFromPage(int ProdID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Page rows for one product id.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetFromPage" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetFromPage(ProdID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the Add On By VehiType And ProdID
        /// </summary>
        /// <param name="ProdID">Parameter of int type</param>
        /// <param name="VehiTypeID">Parameter of int type</param>
        /// <returns>DataTable</returns>
        public DataTable GetAddOnByVehiTypeAndProdID(int ProdID, int VehiTypeID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Vehicle type is an int here but a string in other rate methods, so callers must
            // convert it to match.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetAddOnByVehiTypeAndProdID" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetAddOnByVehiTypeAndProdID(ProdID, VehiTypeID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the Add On Rate By VehiAge And AddOnID
        /// </summary>
        /// <param name="AddOnID">Parameter of int type</param>
        /// <param name="VehiAge">Parameter of int type</param>
        public DataTable GetAddOnRateByVehiAgeAndAddOnID(int AddOnID, int VehiAge)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Vehicle age is an int here, while the depreciation lookup takes a decimal.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetAddOnRateByVehiAgeAndAddOnID" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetAddOnRateByVehiAgeAndAddOnID(AddOnID, VehiAge);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Renew Motor Policy Details
        /// </summary>
        /// <param name="datarow">Parameter of DataRow</param>
        /// <param name="dtPoliPremLoadDisc">Parameter of DataTable</param>
        /// <param name="PolicyId">Parameter of int type</param>
        /// <param name="dtAddOnDeta">Parameter of DataTable</param>
        /// <returns>bool</returns>
        public bool ReNewMotorPolicyDetails(DataRow datarow, DataTable dtPoliPremLoadDisc, int PolicyId, DataTable dtAddOnDeta)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The BL name is spelled ReNew but it calls RenewMotorPolicyDetails; a rename must
            // keep that mapping.
            bool obj = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "RenewMotorPolicyDetails" in IMotorPolicyDAL and assign to the bool
                obj = objDAL.RenewMotorPolicyDetails(datarow, dtPoliPremLoadDisc, PolicyId, dtAddOnDeta);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the Page Type by Product ID
        /// </summary>
        /// <param name="ProdID">Parameter of int type</param>
        /// <returns>Object type</returns>
        public Object GetPageTypeByProductID(int ProdID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Untyped page type; the caller handles null or DBNull.
            Object obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetPageTypeByProductID" in IMotorPolicyDAL and assign to the Object
                obj = objDAL.GetPageTypeByProductID(ProdID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the LastTemp Policy
        /// </summary>
        /// <returns>Object type</returns>
        public Object GetLastTempPolicy()
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Takes no arguments; the latest temporary policy value comes back untyped.
            Object obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetLastTempPolicy" in IMotorPolicyDAL and assign to the Object
                obj = objDAL.GetLastTempPolicy();
            }
            catch
            {
                throw;
            }

            return obj;

        }

        /// <summary>
        /// Method to call the DAl to Check the Renewals Data
        /// </summary>
        /// <param name="Month">Parameter of int type</param>
        /// <param name="Year">Parameter of int type</param>
        /// <returns>DataTable type</returns>
        public DataTable CheckRenewalsData(int Month, int Year)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Month and year are ints passed as given; no range check is done here, so 0 or 13
            // reaches the data layer.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "CheckRenewalsData" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.CheckRenewalsData(Month, Year);
            }
            catch
            {
                throw;
            }

            return obj;

        }

        /// <summary>
        /// Method to call the DAl to Get the Motor Claim Details
        /// </summary>
        /// <param name="PoliID">Parameter of int type</param>
        /// <returns>DataTable type</returns>
        public DataTable GetMotorClaimDetails(int PoliID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Claim rows for one policy id.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetMotorClaimDetails" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetMotorClaimDetails(PoliID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the Saved AddOns
        /// </summary>
        /// <param name="PoliID">Parameter of int type</param>
        /// <param name="InsuID">Parameter of int type</param>
        /// <param name="VehiTypeID">Parameter of int type</param>
        /// <param name="Segment">Parameter of int type</param>
        /// <param name="VehiAge">Parameter of int type</param>
        /// <returns>DataTable</returns>
        public DataTable GetSavedAddOns(int PoliID, int InsuID, int VehiTypeID, int Segment, int VehiAge)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // All five ints are forwarded in this order; swapping arguments at a call site
            // compiles without error.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetSavedAddOns" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetSavedAddOns(PoliID, InsuID, VehiTypeID, Segment, VehiAge);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Four int ids are forwarded positionally, so argument order at call sites must match this
        /// signature.
        /// </summary>
        public DataTable GetQuoteAndPreviousPolicy(int ProdID, int RecoType, int MembID, int PoliID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Null only when the data layer returns null.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetQuoteAndPreviousPolicy" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetQuoteAndPreviousPolicy(ProdID, RecoType, MembID, PoliID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to get the Previous Policy By Member ID
        /// </summary>
        /// <param name="MembID">Paramter of int type</param>
        /// <returns>DataTable</returns>
        public DataTable GetPreviousPolicyBYMembID(int MembID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Earlier policies for one member id.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetPreviousPolicyBYMembID" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetPreviousPolicyBYMembID(MembID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Update the Quote to Policy Data
        /// </summary>
        /// <param name="datarow">Parameter of DataRow</param>
        /// <returns>bool</returns>
        public bool UpdateQuoteToPolicy(DataRow datarow)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The row is passed by reference; any change the data layer makes to it is seen by the
            // caller.
            bool b = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "UpdateQuoteToPolicy" in IMotorPolicyDAL and assign to the bool
                b = objDAL.UpdateQuoteToPolicy(datarow);
            }
            catch
            {
                throw;
            }

            return b;
        }

        /// <summary>
        /// Method to call the DAl to Get the Motor For Quote To Policy By PoliID
        /// </summary>
        /// <param name="datarow">Parameter of DataRow</param>
        /// <returns>DataSet</returns>
        public DataSet GetMotorForQuoteToPolicyByPoliID(DataRow datarow)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Takes a DataRow, not an id, despite the method name; the caller must fill the row.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetMotorForQuoteToPolicyByPoliID" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetMotorForQuoteToPolicyByPoliID(datarow);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to New the Motor Policy Details From Quote
        /// </summary>
        /// <param name="datarow">Parameter of DataRow</param>
        /// <param name="dtPoliPremLoadDisc">Parameter of DataTable</param>
        /// <returns>bool</returns>
        public bool NewMotorPolicyDetailsFromQuote(DataRow datarow, DataTable dtPoliPremLoadDisc)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Row and premium load and discount table go through in one call.
            bool b = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "NewMotorPolicyDetailsFromQuote" in IMotorPolicyDAL and assign to the bool
                b = objDAL.NewMotorPolicyDetailsFromQuote(datarow, dtPoliPremLoadDisc);
            }
            catch
            {
                throw;
            }
            return b;
        }

        /// <summary>
        /// Method to call the DAl to Get the Motor Policy For Mobile
        /// </summary>
        /// <param name="PolicyId">Paramter of int type</param>
        /// <returns>DataSet</returns>
        public DataSet GetMotorPolicyForMobile(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Separate data-layer query for the mobile view of one policy.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetMotorPolicyForMobile" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetMotorPolicyForMobile(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the Claim Document
        /// </summary>
        /// <param name="PolicyId">Parameter of int type</param>
        /// <returns>DataSet</returns>
        public DataSet GetClaimDocument(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Claim documents read by policy id.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetClaimDocument" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetClaimDocument(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Delete by policy id; the returned flag comes from the data layer.
        /// </summary>
        public bool DeleteNonLifePolicyByPoliID(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Stays false unless the data layer reports success.
            bool b = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "DeleteNonLifePolicyByPoliID " in IMotorPolicyDAL and assign to the bool
                b = objDAL.DeleteNonLifePolicyByPoliID(PolicyId);
            }
            catch
            {
                throw;
            }

            return b;
        }

        /// <summary>
        /// Method to call the DAl to Get the  Get Report for Health Float Quote By PoliID
        /// </summary>
        /// <param name="PolicyId">Parameter of int type</param>
        /// <returns>DataSet</returns>
        public DataSet GetHealtFloatQuoteForReportByPoliID(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Report data for the health floater quote.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetHealtFloatQuoteForReportByPoliID" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetHealtFloatQuoteForReportByPoliID(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Tax and net premium are doubles, so binary rounding applies before the data layer stores
        /// them.
        /// </summary>
        public bool UpdateQuoteByPoliId(string RenewalNo, int PolicyId, double ServTax, double NetPrem)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Stays false unless the data layer reports success.
            bool b = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "UpdateQuoteByPoliId" in IMotorPolicyDAL and assign to the bool
                b = objDAL.UpdateQuoteByPoliId(RenewalNo, PolicyId, ServTax, NetPrem);
            }
            catch
            {
                throw;
            }

            return b;
        }

        /// <summary>
        /// PageType defaults to null, and null is passed on as is; the data layer decides what null
        /// selects.
        /// </summary>
        public DataTable GetOwnAgencyInsuMastList(string PageType = null)
        {

            // This method and the ones after it follow the same pattern without the step comments.
            IMotorPolicyDAL objDAL = null;
            DataTable b = null;

            try
            {
                objDAL = GetDALObject();
                // The optional argument goes through unchanged.
                b = objDAL.GetOwnAgencyInsuMastList(PageType);
            }
            catch
            {
                throw;
            }

            return b;
        }

        /// <summary>
        /// Takes no arguments; the category master is read as a whole.
        /// </summary>
        public DataTable GetProdCategoryMaster()
        {
            IMotorPolicyDAL objDAL = null;
            DataTable b = null;
            try
            {
                objDAL = GetDALObject();
                b = objDAL.GetProdCategoryMaster();
            }
            catch
            {
                throw;
            }

            return b;

        }

        /// <summary>
        /// Method call the CoverNote Listing
        /// </summary>
        /// <param name="Edit">int type</param>
        /// <param name="InsuID">int type</param>
        /// <returns>DataTable</returns>
        public DataTable GetCoverNoteList(int Edit, int InsuID)
        {
            IMotorPolicyDAL objDAL = null;
            DataTable b = null;

            try
            {
                objDAL = GetDALObject();
                // The data-layer method is named GetCoverNoteListing, unlike this wrapper.
                b = objDAL.GetCoverNoteListing(Edit, InsuID);
            }
            catch
            {
                throw;
            }

            return b;

        }

        /// <summary>
        /// Previous policy number rows for one policy id.
        /// </summary>
        public DataTable GetPrevPolicyNo(int PoliId)
        {
            IMotorPolicyDAL objDAL = null;
            DataTable b = null;

            try
            {
                objDAL = GetDALObject();
                b = objDAL.GetPrevPolicyNo(PoliId);
            }
            catch
            {
                throw;
            }

            return b;

        }

        /// <summary>
        /// The whole endorsement table is forwarded with its policy id; row filtering is left to
        /// the data layer.
        /// </summary>
        public bool SaveEndorseMentDetails(int PoliId,DataTable dtEndorments)
        {
            IMotorPolicyDAL objDAL = null;
            bool b = false;

            try
            {
                objDAL = GetDALObject();
                b = objDAL.SaveEndorseMentDetails(PoliId,dtEndorments);
            }
            catch
            {
                throw;
            }

            return b;

        }

        /// <summary>
        /// Method call the Basicfact sheet of Report
        /// </summary>
        /// <param name="PolicyId">int type</param>
        /// <returns>DataSet</returns>
        public DataSet GetBasicFactSheetReportByPoliId(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Fact sheet report read by policy id.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetBasicFactSheetReportByPoliId" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetBasicFactSheetReportByPoliId(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Individual fact sheet report read by policy id.
        /// </summary>
        public DataSet GetIndividualFactSheetReportByPoliId(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetIndividualFactSheetReportByPoliId" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetIndividualFactSheetReportByPoliId(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }


        /// <summary>
        /// The from string is forwarded as given and changes nothing in this layer.
        /// </summary>
        public DataSet GetMotorDetailsForReport(int PolicyId, int UserId, string from)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetMotorDetailsForReport" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetMotorDetailsForReport(PolicyId, UserId, from);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// The add-on id and its detail set are forwarded together.
        /// </summary>
        public bool SaveAddOnDetails(int AddOnID, DataSet dsAddOnDeta)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            bool obj = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "SaveAddOnDetails" in IMotorPolicyDAL and assign to the bool
                obj = objDAL.SaveAddOnDetails(AddOnID, dsAddOnDeta);
            }
            catch
            {
                throw;
            }

            return obj;
        }


        /// <summary>
        /// Health individual report data read by policy id.
        /// </summary>
        public DataSet GetHealthIndividualForReport(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetHealthIndividualForReport" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetHealthIndividualForReport(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }


        /// <summary>
        /// Method to call the DAl to Get Health Floater For Report
        /// </summary>
        /// <param name="PolicyId">Parameter of int type</param>
        /// <returns>DataSet</returns>
        public DataSet GetHealthFloaterForReport(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Health floater report data read by policy id.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetHealthFloaterForReport" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetHealthFloaterForReport(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;

        }

        /// <summary>
        /// Methd to call the DAl to Check the Renwal Individual Type
        /// </summary>
        /// <param name="PolicyId">Parameter of int type</param>
        /// <returns>DataSet</returns>
        public DataSet CheckRenewalIndividualType(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Renewal type check for an individual policy.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "CheckRenewalIndividualType" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.CheckRenewalIndividualType(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Methd to call the DAl to Get the Individual Health Enhanced
        /// </summary>
        /// <param name="PolicyId">Parameter of int type</param>
        /// <returns>DataSet</returns>
        public DataSet GetIndividualHealthEnhanced(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Enhanced individual health data read by policy id.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetIndividualHealthEnhanced" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetIndividualHealthEnhanced(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Methd to call the DAl to Get the Check Renewal Floater Type
        /// </summary>
        /// <param name="PolicyId">Parameter of int type</param>
        /// <returns>DataSet</returns>
        public DataSet CheckRenewalFloaterType(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Renewal type check for a floater policy.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "CheckRenewalFloaterType" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.CheckRenewalFloaterType(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to call the DAl to Get the Floater Health Enhanced
        /// </summary>
        /// <param name="PolicyId">Parameter of int type</param>
        /// <returns>DataSet</returns>
        public DataSet GetFloaterHealthEnhanced(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Enhanced floater health data read by policy id.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetFloaterHealthEnhanced" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetFloaterHealthEnhanced(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to Get Motor Fact Sheet For Report
        /// </summary>
        /// <param name="PolicyId">Parameter of Int type</param>
        /// <returns>DataSet</returns>
        public DataSet GetMotorFactSheetForReport(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Motor fact sheet read by policy id.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetMotorFactSheetForReport" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetMotorFactSheetForReport(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to Delete Motor AddOn
        /// </summary>
        /// <returns>bool</returns>
        public bool DeleteMotorAddOnByAddOnID(int AddOnID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Stays false unless the data layer reports success.
            bool obj = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "DeleteMotorAddOnByAddOnID" in IMotorPolicyDAL and assign to the Bool
                obj = objDAL.DeleteMotorAddOnByAddOnID(AddOnID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to Delete Cover Note
        /// </summary>
        /// <returns>bool</returns>
        public bool DeleteCoverNote(int CoverNoteBookID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Stays false unless the data layer reports success.
            bool obj = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "DeleteCoverNote" in IMotorPolicyDAL and assign to the Bool
                obj = objDAL.DeleteCoverNote(CoverNoteBookID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Separate data-layer call from GetIndividualFactSheetReportByPoliId, although both take
        /// only a policy id.
        /// </summary>
        public DataSet GetIndividualFactSheetReport(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetIndividualFactSheetReport" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetIndividualFactSheetReport(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to Get Floater Fact Sheet Report
        /// </summary>
        /// <param name="PolicyId">Parameter of Int type</param>
        /// <returns>Dataset</returns>
        public DataSet GetFloaterFactSheetReport(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Floater fact sheet report read by policy id.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetFloaterFactSheetReport" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetFloaterFactSheetReport(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to Get Basic Fact Sheet Report
        /// </summary>
        /// <param name="PolicyId">Parameter of Int type</param>
        /// <returns>Dataset</returns>
        public DataSet GetBasicFactSheetReport(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Separate data-layer call from GetBasicFactSheetReportByPoliId, although both take
            // only a policy id.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetBasicFactSheetReport" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetBasicFactSheetReport(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to Get AddOn By Insuranceid, VehicleType, VehiclAge and Segment
        /// </summary>
        public DataSet GetAddonsByInsuAndVehiType(int InsuID, int VehiTypeID, int VehiAge, string Segment)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Segment is a string here, while GetSavedAddOns takes it as an int.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetAddonsByInsuAndVehiType" in IMotorPolicyDAL and assign to the DataSet
                obj = objDAL.GetAddonsByInsuAndVehiType(InsuID, VehiTypeID, VehiAge, Segment);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to Get AddOn Rate By Segment And VehicleAge 
        /// </summary>
        public DataTable GetAddonRateBySegVehiAge(int AddOnID, string Segment, int VehiAge)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The string segment and int age are forwarded in this order.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetAddonRateBySegVehiAge" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetAddonRateBySegVehiAge(AddOnID, Segment, VehiAge);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to Convert Health Quote To Policy By PolicyId
        /// </summary>
        public DataTable ConvertHealtQuoteToPolicyByPoliID(DataRow datarow)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Returns a DataTable rather than a bool, so callers read the outcome from its rows.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "ConvertHealtQuoteToPolicyByPoliID" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.ConvertHealtQuoteToPolicyByPoliID(datarow);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        public DataSet GetBasicRenewalIntimation(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Renewal intimation data read by policy id.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetBasicRenewalIntimation" in IMotorPolicyDAL and assign to the Dataset
                obj = objDAL.GetBasicRenewalIntimation(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method call the Renewal List Advanced
        /// </summary>
        /// <param name="PoliiDs">string type</param>
        /// <param name="Period">String type</param>
        /// <param name="IsAddress">int type</param>
        /// <param name="IsContactInfo">int type</param>
        /// <param name="ChanName">String type</param>
        /// <returns>Dataset type</returns>
        public DataSet GetrenewalListAdvanced(String PoliiDs, String Period, int IsAddress, int IsContactInfo, String ChanName)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The policy ids travel as one string, so the list format must match what the data
            // layer splits; the int flags are forwarded as given.
            DataSet obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetrenewalListAdvanced" in IMotorPolicyDAL and assign to the Dataset
                obj = objDAL.GetrenewalListAdvanced(PoliiDs, Period, IsAddress, IsContactInfo, ChanName);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        public bool SaveBasicRenewedMembers(int PolicyId)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Stays false unless the data layer reports success.
            bool obj = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "SaveBasicRenewedMembers" in IMotorPolicyDAL and assign to the bool
                obj = objDAL.SaveBasicRenewedMembers(PolicyId);
            }
            catch
            {
                throw;
            }

            return obj;
        }


        /// <summary>
        /// Methed to call the DAl to Delete Claim Details
        /// </summary>
        /// <param name="ClaimID">Parameter of int type</param>
        /// <param name="PoliID">Parameter of int type</param>
        /// <returns>DataTable</returns>
        public DataTable DeleteClaimDetails(int ClaimID, int PoliID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Delete returns a DataTable, not a bool, so callers read the outcome from its rows.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "DeleteClaimDetails" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.DeleteClaimDetails(ClaimID, PoliID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method call the Policy Regi
        /// </summary>
        /// <param name="isFilter">Int type</param>
        /// <param name="ChanName">String type</param>
        /// <param name="PoliID">String type</param>
        /// <param name="FromDate">String type</param>
        /// <param name="ToDate">String type</param>
        /// <param name="GrouID">String type</param>
        /// <returns>DataTable type</returns>
        public DataTable GetPoliRegi(int isFilter, String ChanName, String PoliID, String FromDate, String ToDate, String GrouID = null)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // GrouID defaults to null and is passed through, as are the string dates, whose format
            // is the data layer's rule.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetPoliRegi" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetPoliRegi(isFilter, ChanName, PoliID, FromDate, ToDate, GrouID);
            }
            catch
            {
                throw;
            }

            return obj;

        }


        /// <summary>
        /// Method to get the Sales Exec
        /// </summary>
        /// <param name="term">string type</param>
        /// <returns>DataTable</returns>
        public DataTable GetSalesExec(String term)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // The term is forwarded raw to the sales executive lookup.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetSalesExec" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetSalesExec(term);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method call the Renewal Emails
        /// </summary>
        /// <param name="Month">String type</param>
        /// <param name="Year">String type</param>
        /// <param name="PoliIds">String type</param>
        /// <returns>Datatable</returns>
        public DataTable GetRenewalEmails(String Month, String Year, String PoliIds, String IsDispAll = "1")
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // IsDispAll defaults to the string "1" and is forwarded as text, not as a bool.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetRenewalEmails" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetRenewalEmails(Month, Year, PoliIds, IsDispAll);
            }
            catch
            {
                throw;
            }

            return obj;
        }


        /// <summary>
        /// Method to get the Renewal SMS
        /// </summary>
        /// <param name="Month">String type</param>
        /// <param name="Year">String type</param>
        /// <param name="PoliIds">String type</param>
        public DataTable GetRenewalSMS(String Month, String Year, String PoliIds, int IFAID, String IsDispAll = "1")
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Same defaults as the e-mail list, plus the IFAID int, forwarded in this order.
            DataTable obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetRenewalSMS" in IMotorPolicyDAL and assign to the DataTable
                obj = objDAL.GetRenewalSMS(Month, Year, PoliIds, IFAID, IsDispAll);
            }
            catch
            {
                throw;
            }

            return obj;
        }
        /// <summary>
        /// Method to Update Policy Regi
        /// </summary>
        public bool UpdatePolicyRegi(Parameters param)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Stays false unless the data layer reports success.
            bool obj = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "UpdatePolicyRegi" in IMotorPolicyDAL and assign to the bool
                obj = objDAL.UpdatePolicyRegi(param);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to Get Sign Text
        /// </summary>
        /// <param name="UserID">int type</param>
        /// <returns>Object</returns>
        public Object GetSignText(int UserID)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Untyped sign text; the caller handles null or DBNull.
            Object obj = null;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "GetSignText" in IMotorPolicyDAL and assign to the Object
                obj = objDAL.GetSignText(UserID);
            }
            catch
            {
                throw;
            }

            return obj;
        }

        /// <summary>
        /// Method to Save Segment Details
        /// </summary>
        public bool  SaveSegmentDetails(Parameters param)
        {
            //Variable declaration
            IMotorPolicyDAL objDAL = null;
            // Stays false unless the data layer reports success.
            bool obj = false;

            try
            {
                //call the function "GetDALObject"
                objDAL = GetDALObject();

                // calling the data access layer method
                //call the function "SaveSegmentDetails" in IMotorPolicyDAL and assign to the bool
                obj = objDAL.SaveSegmentDetails(param);
            }
            catch
            {
                throw;
            }

            return obj;
        }
    }
}
