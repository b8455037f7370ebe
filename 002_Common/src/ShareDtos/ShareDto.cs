/*
 * Property bags describing a share. ShareDto nests its default owner and category, space usage,
 * related parties, child share ids and time stamps. None of these classes holds any logic.
 */
using System.Collections.Generic;

namespace Common.ShareDtos
{
    public class ShareDto
    {
        public string Id { get; set; }
        public string CompanyId { get; set; }
        public string VirtualFileId { get; set; }
        public string Name { get; set; }
        public ShareDefaultDto ShareDefault { get; set; }
        /// <summary>
        /// The int members hold raw numeric codes; no enum is applied to them here.
        /// </summary>
        public int ShareTick { get; set; }
        public int ShareAssociationType { get; set; }
        public SpaceUsageDto SpaceUsage { get; set; }
        public int ShareType { get; set; }
        /// <summary>
        /// One entry per related party, each with display data (name, picture, initials) and its
        /// own association type and access origin.
        /// </summary>
        public List<ShareRelationDto> ShareRelations { get; set; }
        public List<string> ShareIds { get; set; }
        public string ParentShareId { get; set; }
        public TimeStampsDto TimeStamps { get; set; }
    }


    public class ShareDefaultDto
    {
        public string Owner { get; set; }
        public int ShareCategory { get; set; }
    }


    public class ShareRelationDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ProfilePicture { get; set; }
        public string Initials { get; set; }
        public int ShareAssociationType { get; set; }
        public int AccessOrigin { get; set; }
    }

    public class SpaceUsageDto
    {
        public long DiskUsage { get; set; }
        public long HistoryUsage { get; set; }
        public long DeletedUsage { get; set; }
    }

    public class TimeStampsDto
    {
        /// <summary>
        /// Times are raw long numbers; these classes do not fix their unit.
        /// </summary>
        public long CreateTime { get; set; }
        public string CreatedBy { get; set; }
        public long UpdateTime { get; set; }
        public string UpdatedBy { get; set; }
        public long DeleteTime { get; set; }
        public string DeletedBy { get; set; }
    }
}
