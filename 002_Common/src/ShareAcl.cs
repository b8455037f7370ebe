/*
 * Combines a share's access type, share rights and file rights into a ShareACL. It can be built
 * from either a UserAcl or a GroupAcl, so both kinds can be handled as one.
 */
using System;

namespace Common
{
  [Serializable]
  public class ShareACL
  {
    public string ShareId;
    public ACLType AclType;
    public ShareShareRights ShareShareRights;
    public FileShareRights FileShareRights;
    public string AclToken;
    public string ByUserId;

    /// <summary>
    /// Two ACLs count as equal when their ShareId matches, whatever their rights or token, so list
    /// lookups by ACL find entries by share.
    /// </summary>
    public override bool Equals(object obj)
    {
      ShareACL share = (ShareACL) obj;
      return (share.ShareId == ShareId);
    }

    /// <summary>
    /// Returns null for a null input.
    /// </summary>
    public static ShareACL ToShareAcl(UserAcl acl)
    {
      ShareACL shareAcl = null;
      if (acl != null)
      {
        shareAcl = new ShareACL();
        shareAcl.AclType = acl.AclType;
        shareAcl.ByUserId = acl.ByUserId;
        shareAcl.FileShareRights = acl.FileRights;
        shareAcl.ShareId = acl.ShareId;
        shareAcl.ShareShareRights = acl.ShareRights;
        shareAcl.AclToken = acl.UserId; //essentially, this user access the share
      }
      return shareAcl;
    }

    public static ShareACL ToShareAcl(GroupAcl acl)
    {
      ShareACL shareAcl = null;
      if (acl != null)
      {
        shareAcl = new ShareACL();
        shareAcl.AclType = acl.AclType;
        // GroupAcl carries no granting user, so ByUserId is set to a fixed name.
        shareAcl.ByUserId = "Admin";
        shareAcl.FileShareRights = acl.FileRights;
        shareAcl.ShareId = acl.ShareId;
        shareAcl.ShareShareRights = acl.ShareRights;
        shareAcl.AclToken = acl.GroupId; //essentially, a user in this group access the share
      }
      return shareAcl;
    }
  }

  public enum ShareShareRights
  {
  }

  public enum FileShareRights
  {
  }

  public enum ACLType
  {
  }
}
