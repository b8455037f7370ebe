/*
 * One user's share rights and file rights on a share; ShareACL.ToShareAcl copies them, except Date
 * and UserAclId.
 */
using System;

namespace Common
{
  public class UserAcl
  {
    public string UserAclId { get; set; }
    public string UserId { get; set; }
    public string ShareId { get; set; }
    public ShareShareRights ShareRights { get; set; }
    public FileShareRights FileRights { get; set; }
    public ACLType AclType { get; set; }
    public DateTime Date { get; set; }
    public string ByUserId { get; set; }
  }


}
