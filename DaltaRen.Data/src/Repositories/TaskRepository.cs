/*
 * Holds task definitions, each with a type, a sequence, a run type and up to ten string arguments.
 * The CRUD members pass straight to BaseRepository. With no data provider, the constructor seeds
 * three sample tasks once into the static store that every instance shares. MakeFromDataRow maps
 * database rows and turns missing text into empty strings.
 */
using System.Collections.Generic;
using DaltaRen.Data.Models;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;
using System.Data;

namespace DaltaRen.Data.Repositories
{
    public class TaskRepository : BaseRepository<Task>, ITaskRepository
    {
        public TaskRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
             : base(dataProvider, queryBuilder)
        {
            // Runs only while the shared store is empty, so the sample tasks are not added twice.
            // The bracketed tokens in the arguments are stored as literal text. The payslip task
            // puts a report file name first, so its tokens shift along one slot to Arg02 through
            // Arg04.
            if (this.dataProvider == null && _items.Count == 0)
            {
                CreateItem(new Task()
                {
                    TypeID = 1,
                    Name = "Run Payroll",
                    Description = "Run Payroll for a specified company",
                    Sequence = 1,
                    RunType = 0,
                    Arg01 = "[YEAR]",
                    Arg02 = "[FREQ]",
                    Arg03 = "[PERIOD]",
                });
               
                CreateItem(new Task()
                {
                    TypeID = 1,
                    Name = "Send FPS",
                    Description = "Send FPS for a specified company",
                    Sequence = 2,
                    RunType = 1,
                    Arg01 = "[YEAR]",
                    Arg02 = "[FREQ]",
                    Arg03 = "[PERIOD]",
                });
                CreateItem(new Task()
                {
                    TypeID = 2,
                    Name = "Print Payslip",
                    Description = "Print Payslip for a specified company",
                    Sequence = 50,
                    RunType = 2,
                    Arg01 = "PayslipName.rpt",
                    Arg02 = "[YEAR]",
                    Arg03 = "[FREQ]",
                    Arg04 = "[PERIOD]",
                });
            }
        }

        public int CreateItem(Task item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public Task GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<Task> GetItems()
        {
            return Get();
        }

        public IEnumerable<Task> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(Task item)
        {
            Update(item);
        }

        /// <summary>
        /// Reads 16 columns by position: ID, TypeID, Name, Description, Sequence, RunType, then
        /// Arg01 to Arg10. Description and each Arg map DBNull to an empty string, so after a
        /// database read they hold "" and never null. Name and the int columns are cast directly,
        /// so a DBNull there throws InvalidCastException.
        /// </summary>
        protected override Task MakeFromDataRow(DataRow row)
        {
            return new Task
            {
                ID = (int)row[0],
                TypeID = (int)row[1],
                Name = (string)row[2],
                Description = System.DBNull.Value.Equals(row[3]) ? "" : (string)row[3],
                Sequence = (int)row[4],
                RunType = (int)row[5],
                Arg01 = System.DBNull.Value.Equals(row[6]) ? "" : (string)row[6],
                Arg02 = System.DBNull.Value.Equals(row[7]) ? "" : (string)row[7],
                Arg03 = System.DBNull.Value.Equals(row[8]) ? "" : (string)row[8],
                Arg04 = System.DBNull.Value.Equals(row[9]) ? "" : (string)row[9],
                Arg05 = System.DBNull.Value.Equals(row[10]) ? "" : (string)row[10],
                Arg06 = System.DBNull.Value.Equals(row[11]) ? "" : (string)row[11],
                Arg07 = System.DBNull.Value.Equals(row[12]) ? "" : (string)row[12],
                Arg08 = System.DBNull.Value.Equals(row[13]) ? "" : (string)row[13],
                Arg09 = System.DBNull.Value.Equals(row[14]) ? "" : (string)row[14],
                Arg10 = System.DBNull.Value.Equals(row[15]) ? "" : (string)row[15],
            };
        }
    }
}
