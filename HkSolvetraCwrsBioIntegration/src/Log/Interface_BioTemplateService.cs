/*
 * Lets a connection callback hand the bound service to its owner.
 */
namespace hk.solvetra.cwrs.bio.integration.log
{
	public interface Interface_BioTemplateService
	{
		Hk.Solvetra.Cwrs.Bio.Integration.IBioTemplateService service { get; set; }

		bool IsBound { get; set; }
	}
}
