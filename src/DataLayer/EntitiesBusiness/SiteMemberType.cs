/*
 * Names the kinds of site member; User is 0, so default(SiteMemberType) is User, not Unknown.
 */
#region 

using System.Security.Cryptography;
using DataLayer;
using DataLayer.BusinessRules;
using DataLayer.EntitiesBusiness;

#endregion

namespace DataLayer.EntitiesBusiness
{
    public enum SiteMemberType
    {
        User,
        Company,
        Unknown
    }
}
