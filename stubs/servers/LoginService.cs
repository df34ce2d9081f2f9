// Stand-in for the company's sign-in service (WebLogin's check): finds the account by its domain
// and serial number in the store's Company table.
using System.Data;
using Stubs;

namespace RankSystem.WMService
{
    public class LoginService
    {
        /// <summary>CID, URL, CNAME, SerialNo and CmsType (its plan) of the account; no row for an unknown pair.</summary>
        public DataTable CheckLogin(string url, string serialNo)
        {
            return StandInStore.Table("select CID, URL, CNAME, SerialNo, ifnull((select cmstype from VIEW_OrderList where web = Company.URL), 0) as CmsType from Company where URL = @0 and SerialNo = @1 and IsDel = 0", url, serialNo);
        }
    }
}
