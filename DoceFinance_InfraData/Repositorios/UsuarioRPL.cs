/*
 * Reads user records from DoceContext's Usuarios set through the _context supplied by BaseRPL. The
 * lookups by id return only active users, with Empresa and UsuarioFinanca loaded. The list query
 * loads the same links but without change tracking. The name lookup ignores IsActive.
 */
using DoceFinance_Domain.Interfaces;
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_InfraData.Shared;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance_InfraData.Repositorios
{
    public class UsuarioRPL : BaseRPL<Tb_Usuario> ,IUsuarioRPL
    {
        public UsuarioRPL(DoceContext context) : base(context)
        {
        }

        public async Task<Tb_Usuario> FindByNameAsync(string nome)
        {
           return await _context.Usuarios.Where(w => w.Nome == nome || w.EmailUsuario.ToLower() == nome.ToLower()).FirstOrDefaultAsync();
        }

        public async Task<Tb_Usuario> GetByIdAsync(Guid usuarioId)
        {
            return await _context.Usuarios
                .Include(u => u.UsuarioFinanca)
                .Include(u => u.Empresa)
                .Where(w => w.UsuarioID == usuarioId && w.IsActive == true)
                .FirstOrDefaultAsync();
        }

        public async Task<List<Tb_Usuario>> PegarListaUsuariosAsync()
        {
            return await _context.Usuarios
                .AsNoTracking()
                .Include(u => u.Empresa)
                .Include(u => u.UsuarioFinanca)
                .Where(w => w.IsActive == true)
                .ToListAsync();
        }

        /// <summary>
        /// Returns the same result as GetByIdAsync.
        /// </summary>
        public async Task<Tb_Usuario> PegarUsuarioIdAsync(Guid usuarioId)
        {
             return await _context.Usuarios
                .Include(u => u.Empresa)
                .Include(u => u.UsuarioFinanca)
                .Where(w => w.UsuarioID == usuarioId && w.IsActive == true)
                .FirstOrDefaultAsync();
        }
    }
}
