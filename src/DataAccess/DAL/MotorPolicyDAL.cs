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
        /// The row's PoliMast columns go to PoliMast (a new policy when it has no PoliID, which it
        /// then gets), its vehicle columns to the policy's MotoPoliDeta row.
        /// </summary>
        public bool SaveMotorPolicyData(DataRow masterRow)
        {
            bool isSaved = false;
            try
            {
                isSaved = SavePolicy(masterRow, null, true, null) > 0;
            }
            catch
            {
                throw;
            }
            return isSaved;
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
            bool isSaved = false;
            try
            {
                isSaved = SavePolicy(datarow, PolicyId, true, dataset) > 0;
            }
            catch
            {
                throw;
            }
            return isSaved;
        }

        /// <summary>
        /// Table: the policy with its vehicle and VehiAge; PoliPremLoadDisc: its loadings and
        /// discounts; PoliAddOnDeta: its add-ons. The set can be saved back by SaveMOtorPolicyDetails.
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

        /// <summary>
        /// Motor policies ending in Param["Month"] (1-12) of Param["Year"] and not renewed yet.
        /// </summary>
        public DataTable GetMotoPolicyForRenewalByMonth(Parameters Param)
        {
            DataTable dtPoli = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("PageType", MotorPage) };
                dtPoli = GetDuePolicies(Param["Month"], Param["Year"], NotRenewed + " AND pr.PageType = @PageType", parameters);
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        public DataTable GetCustomerTypeByMemberID(int MembID)
        {
            DataTable dtMemb = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("MembID", MembID) };
                dtMemb = dataLibrary.ExecuteDataTable("SELECT MembID, MembName, CustType FROM MembMast WHERE MembID = @MembID", parameters);
            }
            catch
            {
                throw;
            }
            return dtMemb;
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
            bool isSaved = false;
            try
            {
                isSaved = SavePolicy(masterRow, null, false, detailData) > 0;
            }
            catch
            {
                throw;
            }
            return isSaved;
        }

        public DataTable GetProdByInsuID(int InsuID)
        {
            DataTable dtProd = null;
            try
            {
                dtProd = GetProducts("pr.InsuID = @InsuID", InsuID, 0);
            }
            catch
            {
                throw;
            }
            return dtProd;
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

        /// <summary>
        /// Insurers by InsuCode; Mode is a product page type (Motor, Individual, Floater, ...) and
        /// keeps the insurers that have such a product; empty lists all.
        /// </summary>
        public DataTable GetSnInsuMastList(string Mode)
        {
            DataTable dtInsu = null;
            try
            {
                dtInsu = GetInsurers(Mode, 0);
            }
            catch
            {
                throw;
            }
            return dtInsu;
        }

        /// <summary>
        /// The insurer's products in one product group, the group being the product category
        /// (ProdCateMast).
        /// </summary>
        public DataTable GetProdGrouAndMastData(int InsuID, int ProdGrouID)
        {
            DataTable dtProd = null;
            try
            {
                dtProd = GetProducts("pr.InsuID = @InsuID AND pr.ProdCateID = @ProdCateID", InsuID, ProdGrouID);
            }
            catch
            {
                throw;
            }
            return dtProd;
        }

        public DataTable GetInsuCompName(int ProdID)
        {
            DataTable dtInsu = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("ProdID", ProdID) };
                dtInsu = dataLibrary.ExecuteDataTable("SELECT i.* FROM InsuMast i JOIN ProdMast pr ON pr.InsuID = i.InsuID WHERE pr.ProdID = @ProdID", parameters);
            }
            catch
            {
                throw;
            }
            return dtInsu;
        }

        /// <summary>
        /// Policies whose number or holder's name contains the term.
        /// </summary>
        public DataTable GetPolicySearchResult(string term)
        {
            DataTable dtPoli = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("Term", term) };
                dtPoli = GetPolicies(" AND (p.PoliNo LIKE '%' || @Term || '%' OR m.MembName LIKE '%' || @Term || '%')", parameters);
            }
            catch
            {
                throw;
            }
            return dtPoli;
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

        /// <summary>
        /// The product with its category and PageType, the page its policies are entered on.
        /// </summary>
        public DataTable GetFromPage(int ProdID)
        {
            DataTable dtProd = null;
            try
            {
                dtProd = GetProducts("pr.ProdID = @ProdID", 0, ProdID);
            }
            catch
            {
                throw;
            }
            return dtProd;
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

        /// <summary>
        /// Marks PolicyId Renewed and stores datarow as a new policy whose PrevPoliID is PolicyId, with
        /// the old policy's vehicle updated by the row's MotoPoliDeta columns, and the two tables' rows
        /// for the new policy (when a table is null, the old policy's loadings/discounts or add-ons are
        /// copied).
        /// </summary>
        public bool RenewMotorPolicyDetails(DataRow datarow, DataTable dtPoliPremLoadDisc, int PolicyId, DataTable dtAddOnDeta)
        {
            bool isSaved = false;
            int newPoliID = 0;
            try
            {
                dataLibrary.BeginTransaction();
                newPoliID = SaveRowWith("PoliMast", "PoliID", datarow, "PoliID", DBNull.Value, "PrevPoliID", PolicyId, "IsTemp", 0, "Renewed", 0);
                dataLibrary.ExecuteNonQuery("UPDATE PoliMast SET Renewed = 1 WHERE PoliID = @PoliID", NewParameters("PoliID", PolicyId));
                CopyPoliRows("MotoPoliDeta", "MotoPoliID", PolicyId, newPoliID);
                SaveRowWith("MotoPoliDeta", "MotoPoliID", datarow, "PoliID", newPoliID, "MotoPoliID",
                    dataLibrary.ExecuteScalar("SELECT MotoPoliID FROM MotoPoliDeta WHERE PoliID = @PoliID", NewParameters("PoliID", newPoliID)));
                SavePoliRows("PoliPremLoadDisc", "PoliPremLoadDiscID", dtPoliPremLoadDisc, PolicyId, newPoliID);
                SavePoliRows("PoliAddOnDeta", "PoliAddOnID", dtAddOnDeta, PolicyId, newPoliID);
                dataLibrary.CommitTransaction();
                isSaved = true;
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
            return isSaved;
        }

        public object GetPageTypeByProductID(int ProdID)
        {
            object pageType = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("ProdID", ProdID) };
                pageType = dataLibrary.ExecuteScalar("SELECT PageType FROM ProdMast WHERE ProdID = @ProdID", parameters);
            }
            catch
            {
                throw;
            }
            return pageType;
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

        /// <summary>
        /// Every policy ending in the month of the year; RenePoliID is the policy that renewed it,
        /// null if none.
        /// </summary>
        public DataTable CheckRenewalsData(int Month, int Year)
        {
            DataTable dtPoli = null;
            try
            {
                dtPoli = GetDuePolicies(Month, Year, "", new Parameters());
            }
            catch
            {
                throw;
            }
            return dtPoli;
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
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, FloaterPage, ByPoli + " AND p.IsTemp = 1", true);
            }
            catch
            {
                throw;
            }
            return dsReport;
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

        /// <summary>
        /// Own-agency insurers (IsOwnAgen = 1) that have a product of the PageType; null or empty:
        /// all of them.
        /// </summary>
        public DataTable GetOwnAgencyInsuMastList(string PageType)
        {
            DataTable dtInsu = null;
            try
            {
                dtInsu = GetInsurers(PageType, 1);
            }
            catch
            {
                throw;
            }
            return dtInsu;
        }

        public DataTable GetProdCategoryMaster()
        {
            DataTable dtCate = null;
            try
            {
                dtCate = dataLibrary.ExecuteDataTable("SELECT * FROM ProdCateMast ORDER BY ProdCateName");
            }
            catch
            {
                throw;
            }
            return dtCate;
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
            DataTable dtPoli = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("PoliID", PoliId) };
                dtPoli = dataLibrary.ExecuteDataTable("SELECT p.PoliID, p.PoliNo, pp.PoliID AS PrevPoliID, pp.PoliNo AS PrevPoliNo, pp.StartDate AS PrevStartDate, pp.EndDate AS PrevEndDate "
                    + "FROM PoliMast p JOIN PoliMast pp ON pp.PoliID = p.PrevPoliID WHERE p.PoliID = @PoliID", parameters);
            }
            catch
            {
                throw;
            }
            return dtPoli;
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
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, null, ByPoli, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public DataSet GetIndividualFactSheetReportByPoliId(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, IndividualPage, ByPoli, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        /// <summary>
        /// The motor policy's report; from "Quote" reads it only as a quote (IsTemp = 1). The last
        /// table is the signing user's UserMast row.
        /// </summary>
        public DataSet GetMotorDetailsForReport(int PolicyId, int UserId, string from)
        {
            DataSet dsReport = null;
            DataTable dtUser = null;
            Parameters parameters = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, MotorPage, ByPoli + (from == "Quote" ? " AND p.IsTemp = 1" : ""), true);
                parameters = new Parameters { new Parameter("UserID", UserId) };
                dtUser = dataLibrary.ExecuteDataTable("SELECT UserID, UserName, SignText FROM UserMast WHERE UserID = @UserID", parameters).Copy();
                dtUser.TableName = "Table" + dsReport.Tables.Count;
                dsReport.Tables.Add(dtUser);
            }
            catch
            {
                throw;
            }
            return dsReport;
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
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, IndividualPage, ByPoli, true);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public DataSet GetHealthFloaterForReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, FloaterPage, ByPoli, true);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        /// <summary>
        /// The policy that renewed PolicyId, if it is an individual health policy, with its members.
        /// </summary>
        public DataSet CheckRenewalIndividualType(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, IndividualPage, ByPrevPoli, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public DataSet GetIndividualHealthEnhanced(int PolicyId)
        {
            DataSet dsEnha = null;
            try
            {
                dsEnha = GetHealthEnhanced(PolicyId, IndividualPage);
            }
            catch
            {
                throw;
            }
            return dsEnha;
        }

        /// <summary>
        /// The policy that renewed PolicyId, if it is a floater health policy, with its members.
        /// </summary>
        public DataSet CheckRenewalFloaterType(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, FloaterPage, ByPrevPoli, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public DataSet GetFloaterHealthEnhanced(int PolicyId)
        {
            DataSet dsEnha = null;
            try
            {
                dsEnha = GetHealthEnhanced(PolicyId, FloaterPage);
            }
            catch
            {
                throw;
            }
            return dsEnha;
        }

        /// <summary>
        /// The holder's motor fact sheet: every motor policy of the member who holds PolicyId.
        /// </summary>
        public DataSet GetMotorFactSheetForReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, MotorPage, ByHolder, true);
            }
            catch
            {
                throw;
            }
            return dsReport;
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

        /// <summary>
        /// The holder's fact sheet: every individual health policy of the member who holds PolicyId.
        /// </summary>
        public DataSet GetIndividualFactSheetReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, IndividualPage, ByHolder, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        /// <summary>
        /// The holder's fact sheet: every floater health policy of the member who holds PolicyId.
        /// </summary>
        public DataSet GetFloaterFactSheetReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, FloaterPage, ByHolder, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        /// <summary>
        /// The holder's fact sheet: every policy of the member who holds PolicyId.
        /// </summary>
        public DataSet GetBasicFactSheetReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, null, ByHolder, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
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

        /// <summary>
        /// The policy, while not renewed, with its holder's address and contact and its members.
        /// </summary>
        public DataSet GetBasicRenewalIntimation(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, null, ByPoli + NotRenewed, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        /// <summary>
        /// Unrenewed policies ending in Period ("yyyy-MM"; empty: any), among PoliiDs (empty: all), of
        /// the channel ChanName (empty: all). Addr stays when IsAddress is 1, MobiNo and EmaiID when
        /// IsContactInfo is 1.
        /// </summary>
        public DataSet GetrenewalListAdvanced(string PoliiDs, string Period, int IsAddress, int IsContactInfo, string ChanName)
        {
            DataSet dsRenewal = null;
            DataTable dtPoli = null;
            Parameters parameters = null;
            string[] period = null;
            try
            {
                period = (Period ?? "").Split('-');
                parameters = new Parameters { new Parameter("PoliIds", PoliiDs), new Parameter("ChanName", ChanName) };
                dtPoli = GetDuePolicies(period.Length > 1 ? period[1] : null, period[0], NotRenewed + InPoliIds + ByChannel, parameters);
                foreach (string column in new string[] { "Addr", "MobiNo", "EmaiID" })
                {
                    if (column == "Addr" ? IsAddress != 1 : IsContactInfo != 1)
                    {
                        dtPoli.Columns.Remove(column);
                    }
                }
                dsRenewal = dtPoli.DataSet;
            }
            catch
            {
                throw;
            }
            return dsRenewal;
        }

        /// <summary>
        /// Copies the members of the previous policy (PrevPoliID) to the renewed policy PolicyId,
        /// unless it has members.
        /// </summary>
        public bool SaveBasicRenewedMembers(int PolicyId)
        {
            bool isSaved = false;
            Parameters parameters = null;
            object prevPoliID = null;
            try
            {
                parameters = new Parameters { new Parameter("PoliID", PolicyId) };
                prevPoliID = dataLibrary.ExecuteScalar("SELECT PrevPoliID FROM PoliMast WHERE PoliID = @PoliID", parameters);
                isSaved = prevPoliID != null && prevPoliID != DBNull.Value && CopyPoliRows("PoliMembDeta", "PoliMembID", Convert.ToInt32(prevPoliID), PolicyId) > 0;
            }
            catch
            {
                throw;
            }
            return isSaved;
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

        /// <summary>
        /// The policy register. With isFilter 1 each non-empty filter applies: ChanName, PoliID, GrouID,
        /// and FromDate/ToDate ("yyyy-MM-dd") on the StartDate.
        /// </summary>
        public DataTable GetPoliRegi(int isFilter, string ChanName, string PoliID, string FromDate, string ToDate, string GrouID)
        {
            DataTable dtPoli = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("isFilter", isFilter), new Parameter("ChanName", ChanName), new Parameter("PoliID", PoliID),
                    new Parameter("FromDate", FromDate), new Parameter("ToDate", ToDate), new Parameter("GrouID", GrouID) };
                dtPoli = GetPolicies(" AND (@isFilter <> 1 OR (1 = 1" + ByChannel + " AND (IFNULL(@PoliID, '') = '' OR p.PoliID = CAST(@PoliID AS INTEGER))"
                    + " AND (IFNULL(@GrouID, '') = '' OR p.GrouID = CAST(@GrouID AS INTEGER)) AND (IFNULL(@FromDate, '') = '' OR p.StartDate >= @FromDate)"
                    + " AND (IFNULL(@ToDate, '') = '' OR p.StartDate <= @ToDate)))", parameters);
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        /// <summary>
        /// Users who are sales executives (IsSalesExec = 1) whose name contains the term.
        /// </summary>
        public DataTable GetSalesExec(string term)
        {
            DataTable dtUser = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("Term", term) };
                dtUser = dataLibrary.ExecuteDataTable("SELECT UserID, UserName FROM UserMast WHERE IsSalesExec = 1 AND UserName LIKE '%' || IFNULL(@Term, '') || '%' ORDER BY UserName", parameters);
            }
            catch
            {
                throw;
            }
            return dtUser;
        }

        /// <summary>
        /// Unrenewed policies ending in the month of the year whose holder has an EmaiID; only those in
        /// PoliIds unless IsDispAll is "1".
        /// </summary>
        public DataTable GetRenewalEmails(string Month, string Year, string PoliIds, string IsDispAll)
        {
            DataTable dtPoli = null;
            try
            {
                dtPoli = GetRenewalReminders(Month, Year, PoliIds, IsDispAll, "m.EmaiID", 0);
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        /// <summary>
        /// As GetRenewalEmails, for holders with a MobiNo, of the IFA's policies (AgenID = IFAID;
        /// 0: every IFA).
        /// </summary>
        public DataTable GetRenewalSMS(string Month, string Year, string PoliIds, int IFAID, string IsDispAll)
        {
            DataTable dtPoli = null;
            try
            {
                dtPoli = GetRenewalReminders(Month, Year, PoliIds, IsDispAll, "m.MobiNo", IFAID);
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        /// <summary>
        /// Reads "PoliID" and the register columns "ChanName", "SalesExecID", "DispDate" and "RegiRema";
        /// a column whose key is missing or null keeps its value.
        /// </summary>
        public bool UpdatePolicyRegi(Parameters param)
        {
            bool isUpdated = false;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                foreach (string name in new string[] { "PoliID", "ChanName", "SalesExecID", "DispDate", "RegiRema" })
                {
                    parameters.Add(new Parameter(name, param[name]));
                }
                isUpdated = dataLibrary.ExecuteNonQuery("UPDATE PoliMast SET ChanName = IFNULL(@ChanName, ChanName), SalesExecID = IFNULL(@SalesExecID, SalesExecID), "
                    + "DispDate = IFNULL(@DispDate, DispDate), RegiRema = IFNULL(@RegiRema, RegiRema) WHERE PoliID = @PoliID", parameters) > 0;
            }
            catch
            {
                throw;
            }
            return isUpdated;
        }

        public object GetSignText(int UserID)
        {
            object signText = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("UserID", UserID) };
                signText = dataLibrary.ExecuteScalar("SELECT SignText FROM UserMast WHERE UserID = @UserID", parameters);
            }
            catch
            {
                throw;
            }
            return signText;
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
        /// the policy, except the row's own table. Returns the PoliID, which the row gets back.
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
                        if (dtDetail != row.Table)
                        {
                            SaveDetailTable(dtDetail, dtDetail.TableName, "PoliID", savedID);
                        }
                    }
                }
                dataLibrary.CommitTransaction();
                if (row.Table.Columns.Contains("PoliID"))
                {
                    row["PoliID"] = savedID;
                }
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
        /// and its add-ons, each named after its table; policyFilter narrows the policy, extraSelect
        /// adds result sets.
        /// </summary>
        private DataSet GetPolicyDataSet(object poliID, string policyFilter, string riskDate, string extraSelect)
        {
            string policyIDs = "(SELECT p.PoliID FROM PoliMast p WHERE p.PoliID = @PoliID" + policyFilter + ")";
            DataSet dsPolicy = dataLibrary.ExecuteDataSet("SELECT p.*, m.*, v.VehiTypeName, i.InsuName, mb.MembName, round((julianday(IFNULL(@RiskDate, date('now'))) - julianday(m.RegiDate)) / 365.25, 2) AS VehiAge "
                + "FROM PoliMast p LEFT JOIN MotoPoliDeta m ON m.PoliID = p.PoliID LEFT JOIN VehiTypeMast v ON v.VehiTypeID = m.VehiTypeID LEFT JOIN InsuMast i ON i.InsuID = p.InsuID "
                + "LEFT JOIN MembMast mb ON mb.MembID = p.MembID WHERE p.PoliID = @PoliID" + policyFilter + "; " + LoadDiscAndAddOnSql(policyIDs) + extraSelect,
                NewParameters("PoliID", poliID, "RiskDate", riskDate));
            dsPolicy.Tables[1].TableName = "PoliPremLoadDisc";
            dsPolicy.Tables[2].TableName = "PoliAddOnDeta";
            return dsPolicy;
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

        private const string MotorPage = "Motor";
        private const string IndividualPage = "Individual";
        private const string FloaterPage = "Floater";
        private const string ByPoli = "p.PoliID = @PoliID";
        private const string ByHolder = "p.MembID = (SELECT MembID FROM PoliMast WHERE PoliID = @PoliID)";
        private const string ByPrevPoli = "p.PrevPoliID = @PoliID";
        private const string NotRenewed = " AND IFNULL(p.Renewed, 0) = 0 AND NOT EXISTS (SELECT 1 FROM PoliMast r WHERE r.PrevPoliID = p.PoliID)";
        private const string InPoliIds = " AND (IFNULL(@PoliIds, '') = '' OR instr(',' || @PoliIds || ',', ',' || p.PoliID || ',') > 0)";
        private const string ByChannel = " AND (IFNULL(@ChanName, '') = '' OR p.ChanName = @ChanName)";

        /// <summary>
        /// A policy with its holder's name, address and contact, insurer, product (PageType), group, IFA
        /// (AgenName), sales executive, vehicle, and RenePoliID, the policy that renewed it.
        /// </summary>
        private const string PoliSql = "SELECT p.*, m.MembName, m.Addr, m.MobiNo, m.EmaiID, i.InsuName, pr.ProdName, pr.PageType, g.GrouName, "
            + "a.AgenName, u.UserName AS SalesExecName, v.VehiTypeID, vt.VehiTypeName, v.RegiNo, (SELECT MAX(r.PoliID) FROM PoliMast r WHERE r.PrevPoliID = p.PoliID) AS RenePoliID "
            + "FROM PoliMast p LEFT JOIN MembMast m ON m.MembID = p.MembID LEFT JOIN InsuMast i ON i.InsuID = p.InsuID LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID "
            + "LEFT JOIN GrouMast g ON g.GrouID = p.GrouID LEFT JOIN AgenMast a ON a.AgenID = p.AgenID LEFT JOIN UserMast u ON u.UserID = p.SalesExecID "
            + "LEFT JOIN MotoPoliDeta v ON v.PoliID = p.PoliID LEFT JOIN VehiTypeMast vt ON vt.VehiTypeID = v.VehiTypeID WHERE 1 = 1";

        private DataTable GetPolicies(string filter, Parameters parameters)
        {
            return dataLibrary.ExecuteDataTable(PoliSql + filter + " ORDER BY p.EndDate, p.PoliID", parameters);
        }

        /// <summary>
        /// The policies ending in the month of the year (each ignored when null or empty) that pass
        /// the filter.
        /// </summary>
        private DataTable GetDuePolicies(object Month, object Year, string filter, Parameters parameters)
        {
            parameters.Add(new Parameter("Month", Month));
            parameters.Add(new Parameter("Year", Year));
            return GetPolicies(" AND (IFNULL(@Month, '') = '' OR CAST(strftime('%m', p.EndDate) AS INTEGER) = CAST(@Month AS INTEGER))"
                + " AND (IFNULL(@Year, '') = '' OR CAST(strftime('%Y', p.EndDate) AS INTEGER) = CAST(@Year AS INTEGER))" + filter, parameters);
        }

        private DataTable GetRenewalReminders(string Month, string Year, string PoliIds, string IsDispAll, string contactColumn, int IFAID)
        {
            Parameters parameters = new Parameters { new Parameter("PoliIds", PoliIds), new Parameter("IsDispAll", IsDispAll), new Parameter("IFAID", IFAID) };
            return GetDuePolicies(Month, Year, NotRenewed + " AND IFNULL(" + contactColumn + ", '') <> '' AND (@IFAID = 0 OR p.AgenID = @IFAID)"
                + " AND (@IsDispAll = '1' OR instr(',' || IFNULL(@PoliIds, '') || ',', ',' || p.PoliID || ',') > 0)", parameters);
        }

        /// <summary>
        /// Table: the policies of the page type (null: any) that pass the filter; Table1: their members
        /// (PoliMembDeta); with isDetail, Table2 their loadings/discounts and Table3 their add-ons.
        /// </summary>
        private DataSet GetPolicyReport(int PolicyId, string PageType, string filter, bool isDetail)
        {
            Parameters parameters = new Parameters { new Parameter("PoliID", PolicyId), new Parameter("PageType", PageType) };
            string where = " AND (@PageType IS NULL OR pr.PageType = @PageType) AND " + filter;
            string poliIDs = "(SELECT p.PoliID FROM PoliMast p LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID WHERE 1 = 1" + where + ")";
            return dataLibrary.ExecuteDataSet(PoliSql + where + " ORDER BY p.EndDate, p.PoliID; "
                + "SELECT d.*, m.MembName FROM PoliMembDeta d LEFT JOIN MembMast m ON m.MembID = d.MembID WHERE d.PoliID IN " + poliIDs
                + (isDetail ? "; " + LoadDiscAndAddOnSql(poliIDs) : ""), parameters);
        }

        /// <summary>
        /// Two result sets: the loadings and discounts, then the add-ons, of the policies that the
        /// subquery poliIDs selects.
        /// </summary>
        private static string LoadDiscAndAddOnSql(string poliIDs)
        {
            return "SELECT d.*, l.LoadDesc, l.LoadType FROM PoliPremLoadDisc d LEFT JOIN LoadDiscMast l ON l.LoadDiscID = d.LoadDiscID WHERE d.PoliID IN " + poliIDs + "; "
                + "SELECT d.*, a.AddOnName FROM PoliAddOnDeta d LEFT JOIN AddOnMast a ON a.AddOnID = d.AddOnID WHERE d.PoliID IN " + poliIDs;
        }

        /// <summary>
        /// Table: the policy's SumInsu against its previous policy's (PrevSumInsu; EnhaSumInsu the
        /// increase); Table1: the same for each member.
        /// </summary>
        private DataSet GetHealthEnhanced(int PolicyId, string PageType)
        {
            Parameters parameters = new Parameters { new Parameter("PoliID", PolicyId), new Parameter("PageType", PageType) };
            return dataLibrary.ExecuteDataSet("SELECT p.PoliID, p.PoliNo, p.SumInsu, pp.PoliID AS PrevPoliID, pp.PoliNo AS PrevPoliNo, pp.SumInsu AS PrevSumInsu, "
                + "IFNULL(p.SumInsu, 0) - IFNULL(pp.SumInsu, 0) AS EnhaSumInsu FROM PoliMast p JOIN ProdMast pr ON pr.ProdID = p.ProdID "
                + "LEFT JOIN PoliMast pp ON pp.PoliID = p.PrevPoliID WHERE p.PoliID = @PoliID AND pr.PageType = @PageType; "
                + "SELECT d.PoliMembID, d.MembID, m.MembName, d.SumInsu, pd.SumInsu AS PrevSumInsu, IFNULL(d.SumInsu, 0) - IFNULL(pd.SumInsu, 0) AS EnhaSumInsu "
                + "FROM PoliMembDeta d JOIN PoliMast p ON p.PoliID = d.PoliID JOIN ProdMast pr ON pr.ProdID = p.ProdID LEFT JOIN MembMast m ON m.MembID = d.MembID "
                + "LEFT JOIN PoliMembDeta pd ON pd.PoliID = p.PrevPoliID AND pd.MembID = d.MembID WHERE d.PoliID = @PoliID AND pr.PageType = @PageType", parameters);
        }

        private DataTable GetProducts(string filter, int InsuID, int id)
        {
            Parameters parameters = new Parameters { new Parameter("InsuID", InsuID), new Parameter("ProdCateID", id), new Parameter("ProdID", id) };
            return dataLibrary.ExecuteDataTable("SELECT pr.*, c.ProdCateName FROM ProdMast pr LEFT JOIN ProdCateMast c ON c.ProdCateID = pr.ProdCateID WHERE "
                + filter + " ORDER BY pr.ProdName", parameters);
        }

        private DataTable GetInsurers(string PageType, int IsOwnAgen)
        {
            Parameters parameters = new Parameters { new Parameter("PageType", PageType), new Parameter("IsOwnAgen", IsOwnAgen) };
            return dataLibrary.ExecuteDataTable("SELECT i.* FROM InsuMast i WHERE (@IsOwnAgen = 0 OR i.IsOwnAgen = 1) AND (IFNULL(@PageType, '') = '' "
                + "OR EXISTS (SELECT 1 FROM ProdMast pr WHERE pr.InsuID = i.InsuID AND pr.PageType = @PageType)) ORDER BY i.InsuCode, i.InsuName", parameters);
        }

        /// <summary>
        /// Stores the rows for the new policy, or copies the old policy's rows when dtRows is null.
        /// </summary>
        private void SavePoliRows(string tableName, string keyColumn, DataTable dtRows, int oldPoliID, int newPoliID)
        {
            if (dtRows == null)
            {
                CopyPoliRows(tableName, keyColumn, oldPoliID, newPoliID);
            }
            else
            {
                SaveDetailTable(dtRows, tableName, "PoliID", newPoliID);
            }
        }

        /// <summary>
        /// Copies the old policy's rows of the table to the new policy, unless it has rows there
        /// already.
        /// </summary>
        private int CopyPoliRows(string tableName, string keyColumn, int oldPoliID, int newPoliID)
        {
            Parameters parameters = new Parameters { new Parameter("TableName", tableName), new Parameter("KeyColumn", keyColumn), new Parameter("OldPoliID", oldPoliID), new Parameter("NewPoliID", newPoliID) };
            string columns = "";
            foreach (DataRow drColumn in dataLibrary.ExecuteDataTable("SELECT name FROM pragma_table_info(@TableName) WHERE name NOT IN (@KeyColumn, 'PoliID')", parameters).Rows)
            {
                columns += ", " + drColumn["name"];
            }
            return dataLibrary.ExecuteNonQuery("INSERT INTO " + tableName + " (PoliID" + columns + ") SELECT @NewPoliID" + columns + " FROM " + tableName
                + " WHERE PoliID = @OldPoliID AND NOT EXISTS (SELECT 1 FROM " + tableName + " WHERE PoliID = @NewPoliID)", parameters);
        }
        #endregion
    }
}
