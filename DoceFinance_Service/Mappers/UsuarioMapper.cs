/*
 * Converts user entities into detail DTOs, and detail DTOs into the separate update DTOs for user,
 * company and finance settings. Reading goes from entity to detail either with the linked company
 * and finance data or with the user's own fields only. Editing then splits a detail DTO into one
 * update DTO per record.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.DTOs.UsuarioFinanca;

namespace DoceFinance_Service.Mappers
{
    public static class UsuarioMapper
    {
        /// <summary>
        /// Null input returns null, unlike the calculation and client mappers which return an empty
        /// DTO. A non-null user must have Empresa and UsuarioFinanca loaded, since fields are read
        /// through both without checks.
        /// </summary>
        public static DetalheUsuarioDTO MapModelToDetail(Tb_Usuario usuario)
        {
            if (usuario is null) return null;

            return new DetalheUsuarioDTO
            {
                Nome = usuario.Nome,
                Codigo = usuario.Codigo,
                IsActive = usuario.IsActive,
                UserName = usuario.UserName,
                UsuarioID = usuario.UsuarioID,
                DataCriacao = usuario.DataCriacao,
                SenhaUsuario = usuario.SenhaUsuario,
                EmailUsuario = usuario.EmailUsuario,
                DetalheEmpresaDTO = new DetalheEmpresaDTO
                {
                    EmpresaID = usuario.Empresa.EmpresaID,
                    NomeEmpresa = usuario.Empresa.NomeEmpresa,
                    EmailEmpresa = usuario.Empresa.EmailEmpresa,
                    ImagemEmpresa = usuario.Empresa.ImagemEmpresa,
                    TelefoneEmpresa = usuario.Empresa.TelefoneEmpresa,
                    DescricaoEmpresa = usuario.Empresa.DescricaoEmpresa
                },
                UsuarioFinancaDTO = new DetalheUsuarioFinancaDTO
                {
                    HorasPorDia = usuario.UsuarioFinanca.HorasPorDia,
                    TotalDeHoras = usuario.UsuarioFinanca.TotalDeHoras,
                    ValorPorHora = usuario.UsuarioFinanca.ValorPorHora,
                    SalarioMensal = usuario.UsuarioFinanca.SalarioMensal,
                    DiasDeTrabalho = usuario.UsuarioFinanca.DiasDeTrabalho,
                    UsaMargemLucro = usuario.UsuarioFinanca.UsaMargemLucro,
                    NumeroDeSemanas = usuario.UsuarioFinanca.NumeroDeSemanas,
                    UsuarioFinancaID = usuario.UsuarioFinanca.UsuarioFinancaID      
                }
            };
        }

        /// <summary>
        /// Leaves DetalheEmpresaDTO and UsuarioFinancaDTO unset, so it needs no navigation
        /// properties loaded; its result is not suitable input for MapToAtualizarUsuario, which
        /// reads DetalheEmpresaDTO.EmpresaID.
        /// </summary>
        public static DetalheUsuarioDTO MapModelToOnlyUserDetail(Tb_Usuario usuario)
        {
            if (usuario==null) return null;

            return new DetalheUsuarioDTO
            {
                Nome = usuario.Nome,
                Codigo = usuario.Codigo,
                IsActive = usuario.IsActive,
                UserName = usuario.UserName,
                UsuarioID = usuario.UsuarioID,
                DataCriacao = usuario.DataCriacao,
                SenhaUsuario = usuario.SenhaUsuario,
                EmailUsuario = usuario.EmailUsuario

            };
        }

        /// <summary>
        /// Copies only the user id, company id, name, email and user name; the other fields of the
        /// update DTO keep whatever defaults that DTO declares. Both dto and dto.DetalheEmpresaDTO
        /// must be non-null.
        /// </summary>
        public static AtualizarUsuarioDTO MapToAtualizarUsuario(DetalheUsuarioDTO dto)
        {
            return new AtualizarUsuarioDTO
            {
                UsuarioID = dto.UsuarioID,
                EmpresaID = dto.DetalheEmpresaDTO.EmpresaID,
                Nome = dto.Nome,
                EmailUsuario = dto.EmailUsuario,
                UserName = dto.UserName,
            };
        }

        /// <summary>
        /// A straight field copy that carries the company id over, so the update can locate the
        /// stored company; dto must be non-null.
        /// </summary>
        public static AtualizarEmpresaDTO MapToAtualizarEmpresa(DetalheEmpresaDTO dto)
        {
            return new AtualizarEmpresaDTO
            {
                EmpresaID = dto.EmpresaID,
                NomeEmpresa = dto.NomeEmpresa,
                DescricaoEmpresa = dto.DescricaoEmpresa,
                EmailEmpresa = dto.EmailEmpresa,
                TelefoneEmpresa = dto.TelefoneEmpresa,
                ImagemEmpresa = dto.ImagemEmpresa,
            };
        }

        /// <summary>
        /// Copies every finance field including its id, so the resulting update DTO can identify
        /// the stored finance record; dto must be non-null.
        /// </summary>
        public static AtualizarUsuarioFinancaDTO MapToAtualizarFinanca(DetalheUsuarioFinancaDTO dto)
        {
            return new AtualizarUsuarioFinancaDTO
            {
                HorasPorDia= dto.HorasPorDia,
                TotalDeHoras= dto.TotalDeHoras,
                ValorPorHora= dto.ValorPorHora,
                SalarioMensal= dto.SalarioMensal,
                UsaMargemLucro = dto.UsaMargemLucro,
                DiasDeTrabalho=dto.DiasDeTrabalho,
                NumeroDeSemanas=dto.NumeroDeSemanas,
                UsuarioFinancaID =dto.UsuarioFinancaID

            };
        }

    }
}
