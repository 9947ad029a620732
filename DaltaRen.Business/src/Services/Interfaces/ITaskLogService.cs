/*
 * Adds a single ReturnTrue method to the common TaskLogTask service contract.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
	public interface ITaskLogService : IBaseService<TaskLogTask>
	{
		bool ReturnTrue();
	}
}
