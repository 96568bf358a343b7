/*
 * Declares the gateway calls the application makes, with no implementation; most of them take a
 * document id, and results come back as ResultFunction, bool or void.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QLVB.DTO;
using QLVB.DTO.Truclienthongtinh;
using QLVB.Truclienthong.Egov_QD28;

namespace QLVB.Core.Contract
{
    /// <summary>
    /// Document exchange with the provincial gateway, as the application calls it.
    /// </summary>
    public interface ITrucEgov_QD28Manager
    {
        /// <summary>
        /// Returns the SOAP client itself, so a caller can also query the gateway directly, as the
        /// example does to poll received ids.
        /// </summary>
        NSSGatewayServiceSoapService ConnectGateway();
        List<OrganizationVM> GetAllOrganization();
        Task<ResultFunction> NhanVanbanAsync();
        ResultFunction NhanVBByMessageID(string messageid);
        /// <summary>
        /// Returns void, so a caller cannot await it or learn when it finished and has to poll for
        /// its effects.
        /// </summary>
        void ReceiveStatusAsync();
        Task<bool> GuiVanBanAsync(int idvanban, IList<OrganizationVM> noiNhan);
        Task<bool> SendStatusAsync(int idvanban, List<StatusVB> status);
        Task<ResultFunction> GuiTraVBAsync(int idvanban);
        Task<ResultFunction> LaylaiVBAsync(int idvanban);
        Task<ResultFunction> ThuhoiVBAsync(int idvanban);
        ResultFunction GuiCapnhatVanBanAsync(int idvanban, IList<OrganizationVM> noiNhan);
        /// <summary>
        /// ThaytheVB and ThuhoiVB also take a chosen document number and a signing date passed as a
        /// string.
        /// </summary>
        ResultFunction ThaytheVB(int idvanban, IList<OrganizationVM> noiNhan, int sovbchon, string ngaykyvbchon);
        ResultFunction ThuhoiVB(int idvanban, IList<OrganizationVM> noiNhan, int sovbchon, string ngaykyvbchon);
    }
}
