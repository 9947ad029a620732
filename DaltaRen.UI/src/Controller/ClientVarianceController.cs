/*
 * Manages variance templates and the per-company copies made from them. A template is a
 * VarianceTemplate header plus VarianceTemplateVariance rows, which link it to Variance items with
 * a sequence, difference values and an included flag. Saving writes the header first, because a
 * new header only gets its ID from the create call and the rows need that ID.
 * CreateCompanyPeriodVariance and UpdateCompanyPeriodVariance copy a template's header and rows
 * into a non-template record described by client number and pay frequency.
 * CreateCompanyPeriodVariance then links the new copy to the company.
 */
using System.Collections.Generic;
using System.Linq;
using DaltaRen.UI.Controller.Base;
using DaltaRen.Data.Models;
using DaltaRen.Business.Utility;

namespace DaltaRen.UI.Controller
{
    public class ClientVarianceController : BaseController
    {

		/// <summary>
		/// Only records flagged as templates are returned; the company copies made below have
		/// IsTemplate set to false and are left out.
		/// </summary>
		internal List<VarianceTemplate> PopulateVariances()
		{
			List<VarianceTemplate> varianceTemplates = GetVarianceTemplates();

            varianceTemplates = varianceTemplates.Where(c => c.IsTemplate == true).ToList();

            return varianceTemplates;
		}

        internal VarianceTemplate GetVarianceTemplate(int varianceID)
        {
            return base.GetVarianceTemplate(varianceID);
        }

        internal List<VarianceTemplate> GetVarianceTemplates()
        {
            return base.GetVarianceTemplates();
        }

        /// <summary>
        /// The header is saved first so that a new template's ID, assigned inside SaveVariance, is
        /// on the object before the rows are saved. A null row list saves only the header.
        /// </summary>
        internal void SaveVariance(VarianceTemplate currentVarianceTemplate, List<VarianceTemplateVariance> varianceTemplateVariances)
        {
            SaveVariance(currentVarianceTemplate);

            if (varianceTemplateVariances != null)
            {
                SaveVarianceTemplateVariances(currentVarianceTemplate.ID, varianceTemplateVariances);
            }
        }

        private void SaveVariance(VarianceTemplate currentVarianceTemplate)
        {
            // An ID of zero or less marks an unsaved template. The create path writes the new ID
            // back onto the passed object, and callers read it from there.
            if (currentVarianceTemplate.ID <= 0)
            {
                currentVarianceTemplate.ID = CreateVarianceTemplate(currentVarianceTemplate);
            }
            else
            {
                UpdateVarianceTemplate(currentVarianceTemplate);
            }
        }

		/// <summary>
		/// When creating, every item in varianceItems gets a row. When updating, varianceItems is
		/// ignored and only the header changes.
		/// </summary>
		internal void SaveVarianceTemplate(VarianceTemplate currentVarianceTemplate, List<Variance> varianceItems)
		{			
			if (currentVarianceTemplate.ID <= 0)
			{
				currentVarianceTemplate.ID = CreateVarianceTemplate(currentVarianceTemplate, varianceItems);
			}
			else
			{
				UpdateVarianceTemplate(currentVarianceTemplate);
			}
		}

		private int CreateVarianceTemplate(VarianceTemplate varianceTemplate)
		{            
            int iID;
            iID = base.CreateVarianceTemplate(varianceTemplate);
			
			return iID;
		}

		/// <summary>
		/// Each item gets a row numbered from 1 in list order, with zero differences and not
		/// included; three items get sequences 1, 2 and 3. An empty list creates only the header.
		/// </summary>
		private int CreateVarianceTemplate(VarianceTemplate currentVarianceTemplate, List<Variance> standardItems)
		{
			int seq = 1;
			int iID;
			iID = base.CreateVarianceTemplate(currentVarianceTemplate);

			VarianceTemplateVariance varTempVariance;

			foreach (Variance variance in standardItems)
			{
				varTempVariance = new VarianceTemplateVariance();
					
				varTempVariance.VarianceTemplateID = iID;
				varTempVariance.VarianceID = variance.ID;
				varTempVariance.Sequence = seq++;
				varTempVariance.DifferencePercentage = 0;
				varTempVariance.DifferenceValue = 0;
				varTempVariance.IsIncluded = false;

				base.CreateVarianceTemplateVariance(varTempVariance);
			}

			return iID;
		}

		private void UpdateVarianceTemplate(VarianceTemplate varianceTemplate)
        {
            base.UpdateVarianceTemplate(varianceTemplate);
        }

        internal void DeleteVarianceTemplate(int varianceTemplateID)
        {
            base.DeleteVarianceTemplate(varianceTemplateID);
        }

       /// <summary>
       /// Loads every row and filters in memory; returns an empty list when the template has no
       /// rows.
       /// </summary>
       internal List<VarianceTemplateVariance> GetVarianceTemplateVariances(int selectedVarianceTemplateID)
        {
            List<VarianceTemplateVariance> varianceTemplateVariances = GetVarianceTemplateVariances();

            varianceTemplateVariances = varianceTemplateVariances.Where(v => v.VarianceTemplateID == selectedVarianceTemplateID).ToList();

            return varianceTemplateVariances;           
        }

        internal void DeleteVarianceTemplateVariance(int varianceTemplateID)
        {
            base.DeleteVarianceTemplateVariance(varianceTemplateID);
        }

		/// <summary>
		/// Upserts by VarianceID. A row already stored for this template with the same VarianceID
		/// is updated, taking over that stored ID; otherwise a new row is created. The incoming
		/// objects are changed, since their ID and VarianceTemplateID are overwritten. Stored rows
		/// whose VarianceID is absent from the incoming list are left as they are.
		/// </summary>
		private void SaveVarianceTemplateVariances(int varianceTemplateID, List<VarianceTemplateVariance> varianceTemplateVariances)
		{
			VarianceTemplateVariance existingVariance = new VarianceTemplateVariance();
			List<VarianceTemplateVariance> existingVariances = new List<VarianceTemplateVariance>();

            existingVariances = GetVarianceTemplateVariances(varianceTemplateID);

			foreach (VarianceTemplateVariance variance in varianceTemplateVariances)
			{
				existingVariance = existingVariances.FirstOrDefault(x => x.VarianceID == variance.VarianceID && x.VarianceTemplateID == varianceTemplateID);

				if (existingVariance != null && existingVariance.ID != 0)
				{
					variance.ID = existingVariance.ID;
					variance.VarianceTemplateID = varianceTemplateID;
					UpdateVarianceTemplateVariance(variance);
				}
				else
				{
					variance.VarianceTemplateID = varianceTemplateID;
					CreateVarianceTemplateVariance(variance);
				}
			}
		}

		private void CreateVarianceTemplateVariance(VarianceTemplateVariance variance)
		{
			base.CreateVarianceTemplateVariance(variance);
		}

		private void UpdateVarianceTemplateVariance(VarianceTemplateVariance variance)
		{
			base.UpdateVarianceTemplateVariance(variance);
		}

        /// <summary>
        /// Returns null when the company has no variance for that pay frequency. The char is
        /// compared as a one-character string against the stored PayFrequency.
        /// </summary>
        internal CompanyVariances GetCompanyVariance(int companyID, char payFrequency)
        {			
			List<CompanyVariances> clientVariances = new List<CompanyVariances>();
			
			clientVariances = GetClientVariances();

			CompanyVariances clientVariance = clientVariances.FirstOrDefault(x => x.CompanyID == companyID && x.PayFrequency == payFrequency.ToString());

			return clientVariance;
        }

        /// <summary>
        /// Copies a template into a new company-specific record. For template 7, company 42 and
        /// frequency 'M', the copy is a new non-template header described as "Client 42 (M) "
        /// followed by the template name. Template 7's rows are re-pointed to the new ID, and that
        /// new ID is then applied to company 42. currentVarianceTemplateID is passed unchanged to
        /// ApplyVarianceToCompany and defaults to -1.
        /// </summary>
        internal void CreateCompanyPeriodVariance(int varianceID, int companyID, char payFrequency, int currentVarianceTemplateID = -1)
        {
            VarianceTemplate currentVarianceTemplate = base.GetVarianceTemplate(varianceID);
            
            List<VarianceTemplateVariance> varianceTemplateVariances = new List<VarianceTemplateVariance>();
            varianceTemplateVariances = GetVarianceTemplateVariances();
            varianceTemplateVariances = varianceTemplateVariances.Where(x => x.VarianceTemplateID == varianceID).ToList();

            // Setting ID to -1 makes SaveVariance create a new header instead of overwriting the
            // template that was just loaded.
            currentVarianceTemplate.ID = -1;
            currentVarianceTemplate.IsTemplate = false;
            currentVarianceTemplate.Description = "Client " + companyID.ToString() +
                " (" + payFrequency + ") " + currentVarianceTemplate.Name;

            SaveVariance(currentVarianceTemplate);

            if (varianceTemplateVariances != null)
            {
                // The new header has no rows yet, so no stored row can match and every loaded row
                // goes down the create path under the new ID.
                SaveVarianceTemplateVariances(currentVarianceTemplate.ID, varianceTemplateVariances);
            }

            ApplyVarianceToCompany(companyID, currentVarianceTemplate.ID, payFrequency, currentVarianceTemplateID);
        }

        /// <summary>
        /// Overwrites a company's existing copy with the contents of a different template. The new
        /// template's header is loaded but given the copy's ID, so the save updates the copy. The
        /// new template's rows are then upserted into the copy by VarianceID.
        /// </summary>
        internal void UpdateCompanyPeriodVariance(CompanyVariances clientVariance, int newVarianceID, int companyID, char payFreq)
        {
            VarianceTemplate updatedCompanyPeriodVariance = base.GetVarianceTemplate(newVarianceID);	
            updatedCompanyPeriodVariance.ID = clientVariance.VarianceTemplateID;
            updatedCompanyPeriodVariance.Description = "Client " + companyID.ToString() +
                " (" + payFreq + ") " + updatedCompanyPeriodVariance.Name;
            updatedCompanyPeriodVariance.IsTemplate = false;

            List<VarianceTemplateVariance> varianceTemplateVariances = new List<VarianceTemplateVariance>();
            varianceTemplateVariances = GetVarianceTemplateVariances();
            varianceTemplateVariances = varianceTemplateVariances.Where(x => x.VarianceTemplateID == newVarianceID).ToList();
				
			SaveVariance(updatedCompanyPeriodVariance, varianceTemplateVariances);
        }

       internal List<Variance> GetVarianceItems()
        {
           return base.GetVarianceItems();
        }

       internal List<Company> GetAccessableCompanies(SelectionCriteria selectionCriteria)
       { 
            List<Company> Companies = GetCompaniesForSelection(selectionCriteria);

            // CIS companies are left out of the companies returned.
            return Companies.Where(c => c.CISCompany == false).ToList();
        }

       internal List<GenericAssignment> GetVarianceAssignments(int taxYear, char payFrequency, int operatorID)
       {
           return GetGenericAssignments(taxYear, payFrequency.ToString(), operatorID);
       }

       /// <summary>
       /// Same as the four-argument call with -1 as the last argument.
       /// </summary>
       internal void ApplyVarianceToCompany(int CompanyNo, int varianceTemplateID, char payFrequency)
       {
           ApplyVarianceToCompany(CompanyNo, varianceTemplateID, payFrequency, -1);
       }

    }
}
