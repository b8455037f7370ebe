/*
 * Checks the Common data types with xUnit: walking and searching a VirtualFile tree through a
 * folder's Context, building an RfVirtualFile from a JSON record and cloning it, turning user and
 * group grants into ShareACL objects and comparing them, and reading a ShareDto from JSON. Every
 * test builds its own objects, so none depends on another.
 */
using System;
using System.IO;
using Common;
using Common.ShareDtos;
using Newtonsoft.Json;
using Xunit;

public class CommonTests
{
    [Fact]
    public void VirtualFileTreeIsWalkedAndLookedUp()
    {
        // ShareId is set only on the root; second later reports "share", so descendants take it
        // from their ancestors.
        var root = new VirtualFile("root") { ShareId = "share" };
        var folder = new VirtualFile("Folder");
        var first = new VirtualFile("First.txt");
        var second = new VirtualFile("second.txt");
        root.AddFile(folder);
        folder.AddFile(first);
        folder.AddFile(second);
        // Adding first a second time does not create a second entry: the walk below yields two
        // children and index 2 is out of range.
        folder.AddFile(first);

        VirtualFile found = null;
        Assert.True(folder.Context.GetNextFile(ref found));
        Assert.Same(first, found);
        Assert.True(folder.Context.GetNextFile(ref found));
        // At the end GetNextFile returns false and clears found.
        Assert.False(folder.Context.GetNextFile(ref found));
        Assert.Null(found);
        // After a reset the walk starts again from the first child.
        folder.Context.ResetEnumeration();
        Assert.True(folder.Context.GetNextFile(ref found));
        Assert.Same(first, found);

        // Lookup by name ignores case: "FIRST.TXT" finds First.txt.
        Assert.True(folder.Context.GetFile("FIRST.TXT", ref found));
        Assert.Same(first, found);
        Assert.True(folder.Context.GetFile(1, ref found));
        Assert.Same(second, found);
        // An out-of-range index returns false but, unlike GetNextFile, leaves found unchanged, so
        // it still holds second.
        Assert.False(folder.Context.GetFile(2, ref found));
        Assert.Same(second, found);
        Assert.False(folder.Context.GetFile("third.txt", ref found));

        Assert.Equal(Path.Combine("root", "Folder", "second.txt"), second.GetFullPath());
        Assert.Equal("share", second.ShareId);
        // With no parent id set anywhere, ParrentId reads as the literal "None".
        Assert.Equal("None", second.ParrentId);

        // After Remove, the name no longer resolves; removing the last child leaves the context
        // empty.
        folder.Context.Remove(first);
        Assert.False(folder.Context.GetFile("first.txt", ref found));
        folder.Context.Remove(second);
        Assert.True(folder.Context.IsEmpty());
    }

    [Fact]
    public void VirtualFileWithoutContextStillLinksItsChild()
    {
        // The parent comes from the parameterless constructor and gets its name through the
        // initializer; AddFile must still link the child and make it findable through Context.
        var parent = new VirtualFile { PublicName = "parent" };
        var child = new VirtualFile("child");

        parent.AddFile(child);

        Assert.Same(parent, child.Parent);
        Assert.Equal(Path.Combine("parent", "child"), child.GetFullPath());
        VirtualFile found = null;
        Assert.True(parent.Context.GetFile("child", ref found));
        Assert.Same(child, found);
    }

    [Fact]
    public void RfVirtualFileComesFromJsonRecordAndClonesItsLock()
    {
        // LastWriteTimeUtc is given in ticks, and the record marks a directory.
        var json = "{\"Id\":\"id1\",\"Name\":\"docs\",\"IsDirectory\":true,\"FileSize\":42,\"ParentId\":\"p\",\"ShareId\":\"s\","
            + "\"VersionId\":\"v2\",\"EditedByUserId\":\"u\",\"LastWriteTimeUtc\":636000000000000000,\"FileLock\":{\"IsLocked\":true,\"LockedBy\":\"u\"}}";

        var file = new RfVirtualFile(JsonConvert.DeserializeObject<RfVirtualFileJsonData>(json));
        var clone = (RfVirtualFile)file.Clone();

        // VersionId becomes UploadName, and IsDirectory true gives IsFile false and the Directory
        // attribute.
        Assert.Equal("id1", file.InternalName);
        Assert.Equal("v2", file.UploadName);
        Assert.False(file.IsFile);
        Assert.Equal(FileAttributes.Directory, file.Attributes);
        // The ticks are read as a UTC DateTime.
        Assert.Equal(new DateTime(636000000000000000, DateTimeKind.Utc), file.LastWriteTime);
        Assert.Equal("docs", clone.PublicName);
        Assert.Equal(42, clone.EndOfFile);
        Assert.True(clone.FileLock.IsLocked);
        // The clone carries a different lock object with the same state, so it does not share the
        // original's FileLock.
        Assert.NotSame(file.FileLock, clone.FileLock);
    }

    [Fact]
    public void ShareAclIsMadeFromUserAndGroupGrantsAndComparedByShare()
    {
        // The rights are casts of plain numbers and are expected to be copied over unchanged.
        var user = ShareACL.ToShareAcl(new UserAcl { ShareId = "s", UserId = "u", ByUserId = "owner", ShareRights = (ShareShareRights)1, FileRights = (FileShareRights)2 });
        var group = ShareACL.ToShareAcl(new GroupAcl { ShareId = "s", GroupId = "g" });

        Assert.Equal("u", user.AclToken);
        Assert.Equal("owner", user.ByUserId);
        Assert.Equal((ShareShareRights)1, user.ShareShareRights);
        Assert.Equal((FileShareRights)2, user.FileShareRights);
        Assert.Equal("g", group.AclToken);
        // A group grant has no granting user, so ByUserId is set to "Admin".
        Assert.Equal("Admin", group.ByUserId);
        // Equal despite different tokens and rights; a different ShareId makes them unequal.
        Assert.Equal(user, group);
        Assert.NotEqual(user, new ShareACL { ShareId = "other" });
        // A null grant gives a null ACL instead of throwing.
        Assert.Null(ShareACL.ToShareAcl((UserAcl)null));
    }

    [Fact]
    public void ShareDtoIsReadFromJson()
    {
        var json = "{\"Id\":\"s1\",\"Name\":\"Team\",\"ShareTick\":7,\"ShareDefault\":{\"Owner\":\"o\"},\"SpaceUsage\":{\"DiskUsage\":100},"
            + "\"ShareRelations\":[{\"Id\":\"r\",\"AccessOrigin\":2}],\"ShareIds\":[\"c1\"],\"TimeStamps\":{\"CreatedBy\":\"o\"}}";

        var share = JsonConvert.DeserializeObject<ShareDto>(json);

        Assert.Equal("Team", share.Name);
        Assert.Equal(7, share.ShareTick);
        Assert.Equal("o", share.ShareDefault.Owner);
        Assert.Equal(100, share.SpaceUsage.DiskUsage);
        // AccessOrigin is read from the number 2 inside the ShareRelations array.
        Assert.Equal(2, share.ShareRelations[0].AccessOrigin);
        Assert.Equal(new[] { "c1" }, share.ShareIds);
        Assert.Equal("o", share.TimeStamps.CreatedBy);
    }
}
