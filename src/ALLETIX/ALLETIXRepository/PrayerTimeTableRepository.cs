/*
 * Lists named prayer times sorted by PrayerPriorityNo: both public lists pass a different
 * predicate into one private query, and both predicates skip rows whose IsDeleted is not 0.
 */
using ALLETIXEntityFramwork;
using ALLETIXEntityFramwork.Models.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace ALLETIXRepository
{
    public class PrayerTimeTableRepository : GenericRepository<PrayerTimeTable>
    {
        /// <summary>
        /// The PrayerTypeId value that the farz list keeps.
        /// </summary>
        const int FarzPrayerTypeId = 1;

        public PrayerTimeTableRepository(ALLETIXEntities context) : base(context)
        {
        }

        public Task<List<PrayerTimeTableIndexVM>> GetPrayerTimeTableIndexVMList()
        {
            return GetIndexVMList(c => c.IsDeleted == 0);
        }

        public Task<List<PrayerTimeTableIndexVM>> GetFarzPrayerTimeTableIndexVMList()
        {
            return GetIndexVMList(c => c.IsDeleted == 0 && c.PrayerTypeId == FarzPrayerTypeId);
        }

        /// <summary>
        /// Primary-key lookup that also returns deleted rows; it returns null when no row matches.
        /// </summary>
        public PrayerTimeTable GetPrayerTimeTableById(int id)
        {
            return context.PrayerTimeTable.Find(id);
        }

        /// <summary>
        /// The predicate is an expression, so the filter and ordering run as SQL in one query;
        /// IsDeleted is not copied into the view model.
        /// </summary>
        private Task<List<PrayerTimeTableIndexVM>> GetIndexVMList(Expression<Func<PrayerTimeTable, bool>> predicate)
        {
            return Task.FromResult(context.PrayerTimeTable
                .Where(predicate)
                .OrderBy(c => c.PrayerPriorityNo)
                .Select(b => new PrayerTimeTableIndexVM
                {
                    PrayerTimeId = b.PrayerTimeId,
                    PrayerName = b.PrayerName,
                    PrayerTime = b.PrayerTime,
                    PrayerPriorityNo = (int)b.PrayerPriorityNo,
                    PrayerTypeId = (int)b.PrayerTypeId,
                    IsActive = (int)b.IsActive,
                }).ToList());
        }
    }
}
