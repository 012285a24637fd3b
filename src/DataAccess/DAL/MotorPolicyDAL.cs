using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of motor policies, their rates, claims, add-ons, renewals and reports.
    /// </summary>
    public class MotorPolicyDAL : IMotorPolicyDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        #endregion

        #region constructor
        public MotorPolicyDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        /// <summary>
        /// The row's PoliMast columns go to PoliMast (a new policy when it has no PoliID), its
        /// vehicle columns to the policy's MotoPoliDeta row.
        /// </summary>
        public bool SaveMotorPolicyData(DataRow masterRow)
        {
            try
            {
                SavePolicy(masterRow, null, true, null);
            }
            catch
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// The policy's PoliMast row for the product, or one new empty row when there is none.
        /// </summary>
        public DataTable getUnPolicyMasterRow(object PoliID, object ProdID)
        {
            DataTable dtPolicy = null;
            try
            {
                dtPolicy = dataLibrary.ExecuteDataTable("SELECT * FROM PoliMast WHERE PoliID = @PoliID AND ProdID = @ProdID", NewParameters("PoliID", PoliID, "ProdID", ProdID));
                if (dtPolicy.Rows.Count == 0)
                {
                    dtPolicy.Rows.Add(dtPolicy.NewRow());
                }
            }
            catch
            {
                throw;
            }
            return dtPolicy;
        }

        public DataSet GetPremiumScheduleODLP(string VehiTypeID)
        {
            DataSet dsSchedule = null;
            try
            {
                dsSchedule = dataLibrary.ExecuteDataSet("SELECT * FROM ODRateMast WHERE VehiTypeID = @VehiTypeID ORDER BY StartDate, Zone, AgeFrom, CCFrom; "
                    + "SELECT * FROM LiabPremMast WHERE VehiTypeID = @VehiTypeID ORDER BY StartDate, CCFrom", NewParameters("VehiTypeID", VehiTypeID));
            }
            catch
            {
                throw;
            }
            return dsSchedule;
        }

        public IDataReader GetRatesByLoadDesc(int LoadDiscID)
        {
            IDataReader idrRates = null;
            try
            {
                idrRates = dataLibrary.ExecuteReader("SELECT r.*, l.LoadDesc, l.LoadType FROM LoadDiscRate r JOIN LoadDiscMast l ON l.LoadDiscID = r.LoadDiscID WHERE r.LoadDiscID = @LoadDiscID ORDER BY r.ValuFrom", NewParameters("LoadDiscID", LoadDiscID));
            }
            catch
            {
                throw;
            }
            return idrRates;
        }

        public DataTable GetVoluntaryDeductible(string VehiTypeID)
        {
            DataTable dtDeductible = null;
            try
            {
                dtDeductible = dataLibrary.ExecuteDataTable("SELECT * FROM VoluDeduMast WHERE VehiTypeID = @VehiTypeID ORDER BY DeduAmou", NewParameters("VehiTypeID", VehiTypeID));
            }
            catch
            {
                throw;
            }
            return dtDeductible;
        }

        /// <summary>
        /// The service tax row in force today.
        /// </summary>
        public DataTable GetServiceTax()
        {
            DataTable dtServTax = null;
            try
            {
                dtServTax = dataLibrary.ExecuteDataTable("SELECT * FROM ServTaxMast WHERE StartDate <= date('now') ORDER BY StartDate DESC LIMIT 1");
            }
            catch
            {
                throw;
            }
            return dtServTax;
        }

        public object GetDepreciaterateByVehiAge(decimal VehicleAge)
        {
            object depreRate = null;
            try
            {
                depreRate = dataLibrary.ExecuteScalar("SELECT DepreRate FROM DepreRateMast WHERE AgeFrom <= @VehicleAge AND @VehicleAge < AgeTo", NewParameters("VehicleAge", VehicleAge));
            }
            catch
            {
                throw;
            }
            return depreRate;
        }

        /// <summary>
        /// Table: the OD rate (ODRate, percent of IDV) for the vehicle type, zone, age band and CC
        /// band latest in force at StartDate; Table1: the liability premium likewise.
        /// </summary>
        public DataSet GetBasicODPremium(decimal VehicleAge, string VehiTypeID, string Zone, string CC, string StartDate)
        {
            DataSet dsPremium = null;
            try
            {
                dsPremium = dataLibrary.ExecuteDataSet("SELECT * FROM ODRateMast WHERE VehiTypeID = @VehiTypeID AND Zone = @Zone AND AgeFrom <= @VehicleAge AND @VehicleAge < AgeTo "
                    + "AND @CC BETWEEN CCFrom AND CCTo AND StartDate <= @StartDate ORDER BY StartDate DESC LIMIT 1; "
                    + "SELECT * FROM LiabPremMast WHERE VehiTypeID = @VehiTypeID AND @CC BETWEEN CCFrom AND CCTo AND StartDate <= @StartDate ORDER BY StartDate DESC LIMIT 1",
                    NewParameters("VehicleAge", VehicleAge, "VehiTypeID", VehiTypeID, "Zone", Zone, "CC", CC, "StartDate", StartDate));
            }
            catch
            {
                throw;
            }
            return dsPremium;
        }

        /// <summary>
        /// The row as in SaveMotorPolicyData under PolicyId (0 = a new policy); each table of the
        /// set (PoliPremLoadDisc, PoliAddOnDeta, ...) replaces the policy's rows in its TableName.
        /// </summary>
        public bool SaveMOtorPolicyDetails(DataRow datarow, DataSet dataset, int PolicyId)
        {
            try
            {
                SavePolicy(datarow, PolicyId, true, dataset);
            }
            catch
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Table: the policy with its vehicle and VehiAge; Table1: its loadings and discounts;
        /// Table2: its add-ons.
        /// </summary>
        public DataSet GetMotorPolicy(int PolicyId)
        {
            DataSet dsPolicy = null;
            try
            {
                dsPolicy = GetPolicyDataSet(PolicyId, "", null, "");
            }
            catch
            {
                throw;
            }
            return dsPolicy;
        }

        public DataTable GetInsurerForClaim(int ProdId, int PoliId, string ProdType)
        {
            DataTable dtInsurer = null;
            try
            {
                dtInsurer = dataLibrary.ExecuteDataTable("SELECT i.*, p.PoliID, p.PoliNo FROM PoliMast p JOIN InsuMast i ON i.InsuID = p.InsuID LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID "
                    + "WHERE p.PoliID = @PoliID AND p.ProdID = @ProdID AND (IFNULL(@ProdType, '') = '' OR pr.ProdType = @ProdType)", NewParameters("ProdID", ProdId, "PoliID", PoliId, "ProdType", ProdType));
            }
            catch
            {
                throw;
            }
            return dtInsurer;
        }

        public DataTable GetSurveyorList()
        {
            DataTable dtSurv = null;
            try
            {
                dtSurv = dataLibrary.ExecuteDataTable("SELECT * FROM SurvMast ORDER BY SurvName");
            }
            catch
            {
                throw;
            }
            return dtSurv;
        }

        public bool SaveLossClaimDetails(DataRow drLossDetsils)
        {
            bool isSaved = false;
            try
            {
                isSaved = dataLibrary.SaveDataRow("ClaimMast", "ClaimID", drLossDetsils) > 0;
            }
            catch
            {
                throw;
            }
            return isSaved;
        }

        public DataTable GetSurveyorListBySurvID(int SurvID)
        {
            DataTable dtSurv = null;
            try
            {
                dtSurv = dataLibrary.ExecuteDataTable("SELECT * FROM SurvMast WHERE SurvID = @SurvID", NewParameters("SurvID", SurvID));
            }
            catch
            {
                throw;
            }
            return dtSurv;
        }

        public object GetVehiTypeIDByPoliID(int PoliID)
        {
            object vehiTypeID = null;
            try
            {
                vehiTypeID = dataLibrary.ExecuteScalar("SELECT VehiTypeID FROM MotoPoliDeta WHERE PoliID = @PoliID", NewParameters("PoliID", PoliID));
            }
            catch
            {
                throw;
            }
            return vehiTypeID;
        }

        public DataTable GetMotoPolicyForRenewalByMonth(Parameters Param)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCustomerTypeByMemberID(int MembID)
        {
            throw new NotImplementedException();
        }

        public object GetVoulDiscPercByVehiTypeAndAmount(string VehiTypeID, int DeduAmou)
        {
            object discount = null;
            try
            {
                discount = dataLibrary.ExecuteScalar("SELECT Discount FROM VoluDeduMast WHERE VehiTypeID = @VehiTypeID AND DeduAmou = @DeduAmou", NewParameters("VehiTypeID", VehiTypeID, "DeduAmou", DeduAmou));
            }
            catch
            {
                throw;
            }
            return discount;
        }

        /// <summary>
        /// As GetMotorPolicy with VehiAge at RiskDate, the policy only when RiskDate is within its
        /// period; Table3: the service tax in force at RiskDate.
        /// </summary>
        public DataSet GetMotorRelatedDetails(int PolicyId, string RiskDate)
        {
            DataSet dsPolicy = null;
            try
            {
                dsPolicy = GetPolicyDataSet(PolicyId, " AND @RiskDate BETWEEN p.StartDate AND p.EndDate", RiskDate,
                    "; SELECT * FROM ServTaxMast WHERE StartDate <= @RiskDate ORDER BY StartDate DESC LIMIT 1");
            }
            catch
            {
                throw;
            }
            return dsPolicy;
        }

        /// <summary>
        /// The master row into PoliMast; each table of the set (UNPoliDeta, ...) replaces the
        /// policy's rows in its TableName.
        /// </summary>
        public bool SaveUNPolicyDetail(DataRow masterRow, DataSet detailData)
        {
            try
            {
                SavePolicy(masterRow, null, false, detailData);
            }
            catch
            {
                throw;
            }
            return true;
        }

        public DataTable GetProdByInsuID(int InsuID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetNCBMast()
        {
            DataTable dtNCB = null;
            try
            {
                dtNCB = dataLibrary.ExecuteDataTable("SELECT * FROM NCBMast ORDER BY NoOfYear");
            }
            catch
            {
                throw;
            }
            return dtNCB;
        }

        public DataTable GetSnInsuMastList(string Mode)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProdGrouAndMastData(int InsuID, int ProdGrouID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetInsuCompName(int ProdID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPolicySearchResult(string term)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSeatCapAndFuelType(int VehiID)
        {
            DataTable dtVehicle = null;
            try
            {
                dtVehicle = dataLibrary.ExecuteDataTable("SELECT VehiID, VehiName, SeatCap, FuelType, CC FROM VehiMast WHERE VehiID = @VehiID", NewParameters("VehiID", VehiID));
            }
            catch
            {
                throw;
            }
            return dtVehicle;
        }

        public DataTable GetFromPage(int ProdID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetAddOnByVehiTypeAndProdID(int ProdID, int VehiTypeID)
        {
            DataTable dtAddOn = null;
            try
            {
                dtAddOn = dataLibrary.ExecuteDataTable("SELECT * FROM AddOnMast WHERE ProdID = @ProdID AND VehiTypeID = @VehiTypeID ORDER BY AddOnName", NewParameters("ProdID", ProdID, "VehiTypeID", VehiTypeID));
            }
            catch
            {
                throw;
            }
            return dtAddOn;
        }

        public DataTable GetAddOnRateByVehiAgeAndAddOnID(int AddOnID, int VehiAge)
        {
            DataTable dtRate = null;
            try
            {
                dtRate = GetAddOnRates(AddOnID, null, VehiAge);
            }
            catch
            {
                throw;
            }
            return dtRate;
        }

        public bool RenewMotorPolicyDetails(DataRow datarow, DataTable dtPoliPremLoadDisc, int PolicyId, DataTable dtAddOnDeta)
        {
            throw new NotImplementedException();
        }

        public object GetPageTypeByProductID(int ProdID)
        {
            throw new NotImplementedException();
        }

        public object GetLastTempPolicy()
        {
            object poliNo = null;
            try
            {
                poliNo = dataLibrary.ExecuteScalar("SELECT PoliNo FROM PoliMast WHERE IsTemp = 1 ORDER BY PoliID DESC LIMIT 1");
            }
            catch
            {
                throw;
            }
            return poliNo;
        }

        public DataTable CheckRenewalsData(int Month, int Year)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMotorClaimDetails(int PoliID)
        {
            DataTable dtClaim = null;
            try
            {
                dtClaim = dataLibrary.ExecuteDataTable("SELECT c.*, s.SurvName FROM ClaimMast c LEFT JOIN SurvMast s ON s.SurvID = c.SurvID WHERE c.PoliID = @PoliID ORDER BY c.ClaimDate", NewParameters("PoliID", PoliID));
            }
            catch
            {
                throw;
            }
            return dtClaim;
        }

        /// <summary>
        /// The add-ons of the insurer and vehicle type with their Rate for the segment and age;
        /// IsSaved = 1 (with PoliAddOnID, Premium) for those on the policy.
        /// </summary>
        public DataTable GetSavedAddOns(int PoliID, int InsuID, int VehiTypeID, int Segment, int VehiAge)
        {
            DataTable dtAddOn = null;
            try
            {
                dtAddOn = GetAddOnOffer(PoliID, InsuID, VehiTypeID, Segment, VehiAge).Tables[0];
            }
            catch
            {
                throw;
            }
            return dtAddOn;
        }

        /// <summary>
        /// The member's policies of the product other than PoliID: RecoType 1 gives the temporary
        /// ones (quotes) not yet made into a policy, any other value the policies.
        /// </summary>
        public DataTable GetQuoteAndPreviousPolicy(int ProdID, int RecoType, int MembID, int PoliID)
        {
            DataTable dtPolicy = null;
            try
            {
                dtPolicy = dataLibrary.ExecuteDataTable("SELECT p.*, m.VehiTypeID, m.RegiNo FROM PoliMast p LEFT JOIN MotoPoliDeta m ON m.PoliID = p.PoliID "
                    + "WHERE p.ProdID = @ProdID AND p.MembID = @MembID AND p.PoliID <> @PoliID AND CASE WHEN @RecoType = 1 "
                    + "THEN p.IsTemp = 1 AND NOT EXISTS (SELECT 1 FROM PoliMast n WHERE n.QuotID = p.PoliID) ELSE IFNULL(p.IsTemp, 0) = 0 END ORDER BY p.StartDate DESC",
                    NewParameters("ProdID", ProdID, "RecoType", RecoType, "MembID", MembID, "PoliID", PoliID));
            }
            catch
            {
                throw;
            }
            return dtPolicy;
        }

        public DataTable GetPreviousPolicyBYMembID(int MembID)
        {
            DataTable dtPolicy = null;
            try
            {
                dtPolicy = dataLibrary.ExecuteDataTable("SELECT p.*, i.InsuName, m.VehiTypeID, m.RegiNo FROM PoliMast p LEFT JOIN InsuMast i ON i.InsuID = p.InsuID LEFT JOIN MotoPoliDeta m ON m.PoliID = p.PoliID "
                    + "WHERE p.MembID = @MembID AND IFNULL(p.IsTemp, 0) = 0 ORDER BY p.EndDate DESC", NewParameters("MembID", MembID));
            }
            catch
            {
                throw;
            }
            return dtPolicy;
        }

        /// <summary>
        /// Writes the row (PoliID of a temporary policy) over that quote and makes it a policy;
        /// false when it is not a quote.
        /// </summary>
        public bool UpdateQuoteToPolicy(DataRow datarow)
        {
            bool isConverted = false;
            try
            {
                isConverted = ConvertQuote(datarow, true);
            }
            catch
            {
                throw;
            }
            return isConverted;
        }

        /// <summary>
        /// The tables of GetMotorPolicy for the row's PoliID when that policy is temporary (a quote).
        /// </summary>
        public DataSet GetMotorForQuoteToPolicyByPoliID(DataRow datarow)
        {
            DataSet dsQuote = null;
            try
            {
                dsQuote = GetPolicyDataSet(datarow["PoliID"], " AND p.IsTemp = 1", null, "");
            }
            catch
            {
                throw;
            }
            return dsQuote;
        }

        /// <summary>
        /// A new policy from the quote row (its PoliID becomes QuotID), with the loadings given and
        /// the quote's add-ons.
        /// </summary>
        public bool NewMotorPolicyDetailsFromQuote(DataRow datarow, DataTable dtPoliPremLoadDisc)
        {
            DataSet dsDetail = new DataSet();
            DataTable dtDetail = null;
            int poliID = 0;
            try
            {
                if (dtPoliPremLoadDisc != null)
                {
                    dtDetail = dtPoliPremLoadDisc.Copy();
                    dtDetail.TableName = "PoliPremLoadDisc";
                    dsDetail.Tables.Add(dtDetail);
                }
                dtDetail = dataLibrary.ExecuteDataTable("SELECT AddOnID, Rate, Premium FROM PoliAddOnDeta WHERE PoliID = @PoliID", NewParameters("PoliID", datarow["PoliID"])).Copy();
                dtDetail.TableName = "PoliAddOnDeta";
                dsDetail.Tables.Add(dtDetail);
                poliID = SavePolicy(datarow, DBNull.Value, true, dsDetail, "QuotID", datarow["PoliID"], "IsTemp", 0);
            }
            catch
            {
                throw;
            }
            return poliID > 0;
        }

        public DataSet GetMotorPolicyForMobile(int PolicyId)
        {
            DataSet dsPolicy = null;
            try
            {
                dsPolicy = dataLibrary.ExecuteDataSet("SELECT p.PoliID, p.PoliNo, i.InsuName, mb.MembName, m.RegiNo, v.VehiTypeName, vm.VehiName, p.StartDate, p.EndDate, p.NetPrem "
                    + "FROM PoliMast p LEFT JOIN MotoPoliDeta m ON m.PoliID = p.PoliID LEFT JOIN VehiTypeMast v ON v.VehiTypeID = m.VehiTypeID LEFT JOIN VehiMast vm ON vm.VehiID = m.VehiID "
                    + "LEFT JOIN InsuMast i ON i.InsuID = p.InsuID LEFT JOIN MembMast mb ON mb.MembID = p.MembID WHERE p.PoliID = @PoliID; "
                    + "SELECT o.AddOnName, a.Premium FROM PoliAddOnDeta a JOIN AddOnMast o ON o.AddOnID = a.AddOnID WHERE a.PoliID = @PoliID ORDER BY o.AddOnName", NewParameters("PoliID", PolicyId));
            }
            catch
            {
                throw;
            }
            return dsPolicy;
        }

        public DataSet GetClaimDocument(int PolicyId)
        {
            DataSet dsClaim = null;
            try
            {
                dsClaim = dataLibrary.ExecuteDataSet("SELECT * FROM ClaimMast WHERE PoliID = @PoliID ORDER BY ClaimDate; "
                    + "SELECT d.* FROM ClaimDocu d JOIN ClaimMast c ON c.ClaimID = d.ClaimID WHERE c.PoliID = @PoliID ORDER BY d.ClaimID, d.DocuName", NewParameters("PoliID", PolicyId));
            }
            catch
            {
                throw;
            }
            return dsClaim;
        }

        public bool DeleteNonLifePolicyByPoliID(int PolicyId)
        {
            bool isDeleted = false;
            try
            {
                isDeleted = DeleteByKey("PoliID", PolicyId, "PoliAddOnDeta", "PoliPremLoadDisc", "PoliEndo", "PoliMembDeta", "UNPoliDeta", "MotoPoliDeta", "PoliMast") > 0;
            }
            catch
            {
                throw;
            }
            return isDeleted;
        }

        public DataSet GetHealtFloatQuoteForReportByPoliID(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public bool UpdateQuoteByPoliId(string RenewalNo, int PolicyId, double ServTax, double NetPrem)
        {
            bool isUpdated = false;
            try
            {
                isUpdated = dataLibrary.ExecuteNonQuery("UPDATE PoliMast SET RenewalNo = @RenewalNo, ServTax = @ServTax, NetPrem = @NetPrem WHERE PoliID = @PoliID",
                    NewParameters("RenewalNo", RenewalNo, "PoliID", PolicyId, "ServTax", ServTax, "NetPrem", NetPrem)) > 0;
            }
            catch
            {
                throw;
            }
            return isUpdated;
        }

        public DataTable GetOwnAgencyInsuMastList(string PageType)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProdCategoryMaster()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The cover note books of the insurer (of all when InsuID is 0) with TotaNote and UsedNote: every book
        /// when Edit is not 0 (to edit them), else only the books that still have unused notes.
        /// </summary>
        public DataTable GetCoverNoteListing(int Edit, int InsuID)
        {
            DataTable dtBook = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("Edit", Edit));
                parameters.Add(new Parameter("InsuID", InsuID));
                dtBook = dataLibrary.ExecuteDataTable("SELECT b.*, i.InsuName, COUNT(d.CoveNoteID) AS TotaNote, COUNT(d.PoliID) AS UsedNote FROM CoveNoteBook b"
                    + " LEFT JOIN InsuMast i ON i.InsuID = b.InsuID LEFT JOIN CoveNoteDeta d ON d.CoveNoteBookID = b.CoveNoteBookID WHERE @InsuID = 0 OR b.InsuID = @InsuID"
                    + " GROUP BY b.CoveNoteBookID HAVING @Edit <> 0 OR COUNT(d.CoveNoteID) > COUNT(d.PoliID) ORDER BY i.InsuName, b.StartNo", parameters);
            }
            catch
            {
                throw;
            }
            return dtBook;
        }

        public DataTable GetPrevPolicyNo(int PoliId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The table's rows that are not deleted replace the policy's endorsements (PoliEndo).
        /// </summary>
        public bool SaveEndorseMentDetails(int PoliId, DataTable dtEndorments)
        {
            try
            {
                dataLibrary.BeginTransaction();
                SaveDetailTable(dtEndorments, "PoliEndo", "PoliID", PoliId);
                dataLibrary.CommitTransaction();
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
            return true;
        }

        public DataSet GetBasicFactSheetReportByPoliId(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetIndividualFactSheetReportByPoliId(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetMotorDetailsForReport(int PolicyId, int UserId, string from)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// An AddOnMast table's first row is saved under AddOnID (0 = new); every other table
        /// (AddOnRate) replaces that add-on's rows in its TableName.
        /// </summary>
        public bool SaveAddOnDetails(int AddOnID, DataSet dsAddOnDeta)
        {
            object addOnID = AddOnID > 0 ? (object)AddOnID : DBNull.Value;
            try
            {
                dataLibrary.BeginTransaction();
                foreach (DataTable dtAddOn in dsAddOnDeta.Tables)
                {
                    if (dtAddOn.TableName.Equals("AddOnMast", StringComparison.OrdinalIgnoreCase) && dtAddOn.Rows.Count > 0)
                    {
                        addOnID = SaveRowWith("AddOnMast", "AddOnID", dtAddOn.Rows[0], "AddOnID", addOnID);
                    }
                }
                foreach (DataTable dtAddOn in dsAddOnDeta.Tables)
                {
                    if (!dtAddOn.TableName.Equals("AddOnMast", StringComparison.OrdinalIgnoreCase))
                    {
                        SaveDetailTable(dtAddOn, dtAddOn.TableName, "AddOnID", addOnID);
                    }
                }
                dataLibrary.CommitTransaction();
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
            return true;
        }

        public DataSet GetHealthIndividualForReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetHealthFloaterForReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet CheckRenewalIndividualType(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetIndividualHealthEnhanced(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet CheckRenewalFloaterType(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetFloaterHealthEnhanced(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetMotorFactSheetForReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Deletes the add-on with its rates.
        /// </summary>
        public bool DeleteMotorAddOnByAddOnID(int AddOnID)
        {
            bool isDeleted = false;
            try
            {
                isDeleted = DeleteByKey("AddOnID", AddOnID, "AddOnRate", "AddOnMast") > 0;
            }
            catch
            {
                throw;
            }
            return isDeleted;
        }

        /// <summary>
        /// Deletes the book and its notes; a book with a note issued on a policy is kept (false).
        /// </summary>
        public bool DeleteCoverNote(int CoverNoteBookID)
        {
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("CoveNoteBookID", CoverNoteBookID));
                return dataLibrary.ExecuteNonQuery("DELETE FROM CoveNoteBook WHERE CoveNoteBookID = @CoveNoteBookID AND NOT EXISTS (SELECT 1 FROM CoveNoteDeta WHERE CoveNoteBookID = @CoveNoteBookID AND PoliID IS NOT NULL);"
                    + " DELETE FROM CoveNoteDeta WHERE CoveNoteBookID = @CoveNoteBookID AND NOT EXISTS (SELECT 1 FROM CoveNoteBook WHERE CoveNoteBookID = @CoveNoteBookID)", parameters) > 0;
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetIndividualFactSheetReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetFloaterFactSheetReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBasicFactSheetReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Table: the add-ons of the insurer and vehicle type with their Rate for the segment and
        /// vehicle age.
        /// </summary>
        public DataSet GetAddonsByInsuAndVehiType(int InsuID, int VehiTypeID, int VehiAge, string Segment)
        {
            DataSet dsAddOn = null;
            try
            {
                dsAddOn = GetAddOnOffer(null, InsuID, VehiTypeID, Segment, VehiAge);
            }
            catch
            {
                throw;
            }
            return dsAddOn;
        }

        public DataTable GetAddonRateBySegVehiAge(int AddOnID, string Segment, int VehiAge)
        {
            DataTable dtRate = null;
            try
            {
                dtRate = GetAddOnRates(AddOnID, Segment, VehiAge);
            }
            catch
            {
                throw;
            }
            return dtRate;
        }

        /// <summary>
        /// As UpdateQuoteToPolicy without vehicle details; one row: Converted (1/0), PoliID, PoliNo.
        /// </summary>
        public DataTable ConvertHealtQuoteToPolicyByPoliID(DataRow datarow)
        {
            DataTable dtOutcome = null;
            bool isConverted = false;
            try
            {
                isConverted = ConvertQuote(datarow, false);
                dtOutcome = dataLibrary.ExecuteDataTable("SELECT @Converted AS Converted, @PoliID AS PoliID, (SELECT PoliNo FROM PoliMast WHERE PoliID = @PoliID) AS PoliNo",
                    NewParameters("Converted", isConverted ? 1 : 0, "PoliID", datarow["PoliID"]));
            }
            catch
            {
                throw;
            }
            return dtOutcome;
        }

        public DataSet GetBasicRenewalIntimation(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetrenewalListAdvanced(string PoliiDs, string Period, int IsAddress, int IsContactInfo, string ChanName)
        {
            throw new NotImplementedException();
        }

        public bool SaveBasicRenewedMembers(int PolicyId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Deletes the claim of the policy with its documents; one row: Deleted (claims deleted),
        /// ClaimCount (claims left on the policy).
        /// </summary>
        public DataTable DeleteClaimDetails(int ClaimID, int PoliID)
        {
            DataTable dtOutcome = null;
            Parameters parameters = null;
            int deleted = 0;
            try
            {
                parameters = NewParameters("ClaimID", ClaimID, "PoliID", PoliID);
                dataLibrary.BeginTransaction();
                dataLibrary.ExecuteNonQuery("DELETE FROM ClaimDocu WHERE ClaimID IN (SELECT ClaimID FROM ClaimMast WHERE ClaimID = @ClaimID AND PoliID = @PoliID)", parameters);
                deleted = dataLibrary.ExecuteNonQuery("DELETE FROM ClaimMast WHERE ClaimID = @ClaimID AND PoliID = @PoliID", parameters);
                dataLibrary.CommitTransaction();
                parameters.Add(new Parameter("Deleted", deleted));
                dtOutcome = dataLibrary.ExecuteDataTable("SELECT @Deleted AS Deleted, COUNT(*) AS ClaimCount FROM ClaimMast WHERE PoliID = @PoliID", parameters);
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
            return dtOutcome;
        }

        public DataTable GetPoliRegi(int isFilter, string ChanName, string PoliID, string FromDate, string ToDate, string GrouID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSalesExec(string term)
        {
            throw new NotImplementedException();
        }

        public DataTable GetRenewalEmails(string Month, string Year, string PoliIds, string IsDispAll)
        {
            throw new NotImplementedException();
        }

        public DataTable GetRenewalSMS(string Month, string Year, string PoliIds, int IFAID, string IsDispAll)
        {
            throw new NotImplementedException();
        }

        public bool UpdatePolicyRegi(Parameters param)
        {
            throw new NotImplementedException();
        }

        public object GetSignText(int UserID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Parameters PoliID and Segment: the add-on rate segment of the policy's vehicle.
        /// </summary>
        public bool SaveSegmentDetails(Parameters param)
        {
            bool isSaved = false;
            try
            {
                isSaved = dataLibrary.ExecuteNonQuery("UPDATE MotoPoliDeta SET Segment = @Segment WHERE PoliID = @PoliID", NewParameters("PoliID", param["PoliID"], "Segment", param["Segment"])) > 0;
            }
            catch
            {
                throw;
            }
            return isSaved;
        }

        #region Common Methods
        private static Parameters NewParameters(params object[] nameValues)
        {
            Parameters parameters = new Parameters();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                parameters.Add(new Parameter((string)nameValues[i], nameValues[i + 1]));
            }
            return parameters;
        }

        /// <summary>
        /// Writes a copy of the row, with the given column values (name, value, ...) set, into the table.
        /// </summary>
        private int SaveRowWith(string tableName, string keyColumn, DataRow row, params object[] columnValues)
        {
            DataTable dtCopy = new DataTable();
            DataRow drCopy = null;
            foreach (DataColumn column in row.Table.Columns)
            {
                dtCopy.Columns.Add(column.ColumnName, typeof(object));
            }
            drCopy = dtCopy.Rows.Add(row.ItemArray);
            for (int i = 0; i < columnValues.Length; i += 2)
            {
                if (!dtCopy.Columns.Contains((string)columnValues[i]))
                {
                    dtCopy.Columns.Add((string)columnValues[i], typeof(object));
                }
                drCopy[(string)columnValues[i]] = columnValues[i + 1] ?? DBNull.Value;
            }
            return dataLibrary.SaveDataRow(tableName, keyColumn, drCopy);
        }

        /// <summary>
        /// Replaces the detail rows of one owner (keyColumn = keyValue) in the table with the rows
        /// of dtDetail that are not deleted; each row is stored under a new key.
        /// </summary>
        private void SaveDetailTable(DataTable dtDetail, string tableName, string keyColumn, object keyValue)
        {
            string rowKey = Convert.ToString(dataLibrary.ExecuteScalar("SELECT name FROM pragma_table_info(@TableName) WHERE pk = 1", NewParameters("TableName", tableName)));
            dataLibrary.ExecuteNonQuery("DELETE FROM " + tableName + " WHERE " + keyColumn + " = @KeyValue", NewParameters("KeyValue", keyValue));
            foreach (DataRow row in dtDetail.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    SaveRowWith(tableName, rowKey, row, rowKey, DBNull.Value, keyColumn, keyValue);
                }
            }
        }

        /// <summary>
        /// In one transaction: the row into PoliMast (under poliID unless it is null) and, for a
        /// motor policy, into MotoPoliDeta; then each table of detailData into its TableName for
        /// the policy. Returns the PoliID.
        /// </summary>
        private int SavePolicy(DataRow row, object poliID, bool isMotor, DataSet detailData, params object[] columnValues)
        {
            List<object> values = new List<object>(columnValues);
            int savedID = 0;
            if (poliID != null)
            {
                values.AddRange(new object[] { "PoliID", poliID });
            }
            try
            {
                dataLibrary.BeginTransaction();
                savedID = SaveRowWith("PoliMast", "PoliID", row, values.ToArray());
                if (isMotor)
                {
                    SaveRowWith("MotoPoliDeta", "MotoPoliID", row, "PoliID", savedID, "MotoPoliID",
                        dataLibrary.ExecuteScalar("SELECT MotoPoliID FROM MotoPoliDeta WHERE PoliID = @PoliID", NewParameters("PoliID", savedID)));
                }
                if (detailData != null)
                {
                    foreach (DataTable dtDetail in detailData.Tables)
                    {
                        SaveDetailTable(dtDetail, dtDetail.TableName, "PoliID", savedID);
                    }
                }
                dataLibrary.CommitTransaction();
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
            return savedID;
        }

        /// <summary>
        /// Writes the row over the temporary policy named by its PoliID and clears the flag; false
        /// when that policy is not a temporary one.
        /// </summary>
        private bool ConvertQuote(DataRow row, bool isMotor)
        {
            if (Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT IFNULL(MAX(IsTemp), 0) FROM PoliMast WHERE PoliID = @PoliID", NewParameters("PoliID", row["PoliID"]))) != 1)
            {
                return false;
            }
            SavePolicy(row, row["PoliID"], isMotor, null, "IsTemp", 0);
            return true;
        }

        /// <summary>
        /// The policy (with vehicle and VehiAge at riskDate, else today), its loadings and discounts
        /// and its add-ons; policyFilter narrows the policy, extraSelect adds result sets.
        /// </summary>
        private DataSet GetPolicyDataSet(object poliID, string policyFilter, string riskDate, string extraSelect)
        {
            string policyIDs = "(SELECT p.PoliID FROM PoliMast p WHERE p.PoliID = @PoliID" + policyFilter + ")";
            return dataLibrary.ExecuteDataSet("SELECT p.*, m.*, v.VehiTypeName, i.InsuName, mb.MembName, round((julianday(IFNULL(@RiskDate, date('now'))) - julianday(m.RegiDate)) / 365.25, 2) AS VehiAge "
                + "FROM PoliMast p LEFT JOIN MotoPoliDeta m ON m.PoliID = p.PoliID LEFT JOIN VehiTypeMast v ON v.VehiTypeID = m.VehiTypeID LEFT JOIN InsuMast i ON i.InsuID = p.InsuID "
                + "LEFT JOIN MembMast mb ON mb.MembID = p.MembID WHERE p.PoliID = @PoliID" + policyFilter + "; "
                + "SELECT d.*, l.LoadDesc, l.LoadType FROM PoliPremLoadDisc d LEFT JOIN LoadDiscMast l ON l.LoadDiscID = d.LoadDiscID WHERE d.PoliID IN " + policyIDs + "; "
                + "SELECT a.*, o.AddOnName FROM PoliAddOnDeta a LEFT JOIN AddOnMast o ON o.AddOnID = a.AddOnID WHERE a.PoliID IN " + policyIDs + extraSelect,
                NewParameters("PoliID", poliID, "RiskDate", riskDate));
        }

        /// <summary>
        /// The add-ons of an insurer and vehicle type with their rate for the segment and vehicle
        /// age; IsSaved is 1 for those stored on the policy.
        /// </summary>
        private DataSet GetAddOnOffer(object poliID, int insuID, int vehiTypeID, object segment, int vehiAge)
        {
            return dataLibrary.ExecuteDataSet("SELECT o.*, r.Rate, a.PoliAddOnID, a.Premium, CASE WHEN a.PoliAddOnID IS NULL THEN 0 ELSE 1 END AS IsSaved FROM AddOnMast o "
                + "LEFT JOIN AddOnRate r ON r.AddOnID = o.AddOnID AND r.Segment = @Segment AND r.AgeFrom <= @VehiAge AND @VehiAge < r.AgeTo "
                + "LEFT JOIN PoliAddOnDeta a ON a.AddOnID = o.AddOnID AND a.PoliID = @PoliID WHERE o.InsuID = @InsuID AND o.VehiTypeID = @VehiTypeID ORDER BY o.AddOnName",
                NewParameters("PoliID", poliID, "InsuID", insuID, "VehiTypeID", vehiTypeID, "Segment", segment, "VehiAge", vehiAge));
        }

        private DataTable GetAddOnRates(int addOnID, object segment, int vehiAge)
        {
            return dataLibrary.ExecuteDataTable("SELECT r.*, o.AddOnName FROM AddOnRate r JOIN AddOnMast o ON o.AddOnID = r.AddOnID WHERE r.AddOnID = @AddOnID "
                + "AND (@Segment IS NULL OR r.Segment = @Segment) AND r.AgeFrom <= @VehiAge AND @VehiAge < r.AgeTo ORDER BY r.Segment", NewParameters("AddOnID", addOnID, "Segment", segment, "VehiAge", vehiAge));
        }

        /// <summary>
        /// Deletes the rows of keyColumn = keyValue from the tables in order, in one transaction;
        /// returns the rows deleted from the last table.
        /// </summary>
        private int DeleteByKey(string keyColumn, object keyValue, params string[] tableNames)
        {
            int deleted = 0;
            try
            {
                dataLibrary.BeginTransaction();
                foreach (string tableName in tableNames)
                {
                    deleted = dataLibrary.ExecuteNonQuery("DELETE FROM " + tableName + " WHERE " + keyColumn + " = @KeyValue", NewParameters("KeyValue", keyValue));
                }
                dataLibrary.CommitTransaction();
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
            return deleted;
        }
        #endregion
    }
}
