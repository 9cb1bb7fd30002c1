using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.Licenca;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.DTOs.UsuarioFinanca;
using DoceFinance_Domain.Model;


namespace DoceFinance_Service.Mappers
{
    public static class UsuarioMapper
    {
        // Método para mapear o model Tb_Usuario para o DTO DetalheUsuarioDTO
        public static DetalheUsuarioDTO MapModelToDetail(Tb_Usuario model)
        {
            return new DetalheUsuarioDTO
            {
                UsuarioID = model.UsuarioID,
                Nome = model.Nome,
                SenhaUsuario = model.SenhaUsuario,
                EmailUsuario = model.EmailUsuario,
                EmpresaID = model.EmpresaID,
                UsuarioFinancaID = model.UsuarioFinancaID,
                UserName = model.UserName,
                EmpresaDTO = new DetalheEmpresaDTO
                {
                    EmpresaID = model.Empresa.EmpresaID,
                    EmailEmpresa = model.Empresa.EmailEmpresa,
                    ImagemEmpresa = model.Empresa.ImagemEmpresa,
                    NomeEmpresa = model.Empresa.NomeEmpresa,
                    TelefoneEmpresa = model.Empresa.TelefoneEmpresa,
                    DescricaoEmpresa = model.Empresa.DescricaoEmpresa
                },
                LicencaDTO = new DetalheLicencaDTO
                {
                    DataAtivacao = model.Licenca.DataAtivacao,
                    DataDesativacao = model.Licenca.DataDesativacao,
                    DataInicio = model.Licenca.DataInicio,
                    DataTermino = model.Licenca.DataTermino,
                    IsAtribuida = model.Licenca.IsAtribuida,
                    NomeEmpresa = model.Licenca.NomeEmpresa,
                    LicencaID = model.Licenca.LicencaID,
                    SerieLicenca = model.Licenca.SerieLicenca,
                    TipoLicenca = EnumMapper.ToText(model.Licenca.TipoLicenca)
                },
                UsuarioFinancaDTO = new DetalheUsuarioFinancaDTO
                {
                    UsuarioFinancaID = model.UsuarioFinancaID,
                    DiasDeTrabalho = model.UsuarioFinanca.DiasDeTrabalho,
                    HorasPorDia = model.UsuarioFinanca.HorasPorDia,
                    NumeroDeSemanas = model.UsuarioFinanca.NumeroDeSemanas,
                    SalarioMensal = model.UsuarioFinanca.SalarioMensal,
                    TotalDeHoras = model.UsuarioFinanca.TotalDeHoras,
                    UsaMargemLucro = model.UsuarioFinanca.UsaMargemLucro,
                    ValorPorHora = model.UsuarioFinanca.ValorPorHora
                }
            };
        }

        public static DetalheUsuarioDTO MapModelToOnlyUserDetail(Tb_Usuario model)
        {
            return new DetalheUsuarioDTO
            {
                UsuarioID = model.UsuarioID,
                Nome = model.Nome,
                SenhaUsuario = model.SenhaUsuario,
                EmailUsuario = model.EmailUsuario,
                UserName = model.UserName
            };
        }

    }
}
