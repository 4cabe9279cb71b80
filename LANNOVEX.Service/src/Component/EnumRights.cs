using System;

namespace LANNOVEX.Component
{
    /// <summary>
    /// 权限值(位标志)。A role's rights on a folder or file are the sum of these values.
    /// </summary>
    [Flags]
    public enum EnumRights
    {
        查看 = 1,
        下载 = 2,
        上传 = 4,
        编辑 = 8,
        锁定 = 16,
        审批 = 32,
        假删 = 64,
        真删 = 128,
        授权 = 256,

        R = 查看,
        Down = 下载,
        W = 编辑,
        VIEW_FILE = 查看,
        NEW_FILE = 上传,
        EDIT_FILE = 编辑,
        DELETE_FILE = 假删,
        FILE_RIGHTS = 授权,
        NEW_DIR = 上传,
        EDIT_DIR = 编辑,
        DELETE_DIR = 真删
    }
}
