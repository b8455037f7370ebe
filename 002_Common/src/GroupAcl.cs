/*
 * One group's share rights and file rights on a share; ShareACL.ToShareAcl maps GroupId to the
 * access token.
 */
namespace Common
{
  public class GroupAcl
  {
    public string RelationId { get; set; }
    public string GroupId { get; set; }
    public string ShareId { get; set; }
    public ShareShareRights ShareRights { get; set; }
    public FileShareRights FileRights { get; set; }
    public ACLType AclType { get; set; }
  }
}
