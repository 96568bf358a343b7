namespace QLVB.Domain.Entities
{
    public static class enumVanbandenmail
    {
        /// <summary>The channel an incoming document came through.</summary>
        public enum intnhanvanbantu
        {
            Truclienthongtinh = 1
        }

        public enum intattach
        {
            Khongcotepdinhkem = 0,
            Danhsachtepdinhkem = 1
        }
    }

    public static class enumGuiVanban
    {
        /// <summary>The channel an outgoing document was sent through.</summary>
        public enum intloaigui
        {
            Tructinhthongtinh = 1
        }

        /// <summary>The gateway status codes that a recipient reports.</summary>
        public enum inttrangthaiphanhoi
        {
            Danhan = 1,
            Guinham = 2,
            Laylai = 13
        }
    }

    public static class AttachVanbans
    {
        public enum enumLoai
        {
            File_dinh_kem = 1
        }

        public enum enumTrangthai
        {
            Active = 1
        }
    }

    public static class VanbandenAttachs
    {
        public enum enumLoai
        {
            File_dinh_kem = 1
        }
    }
}
