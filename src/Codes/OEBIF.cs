// Codes/QuizTeacher.cs and Add_Data_Manager/ExperimentSummary.cs import this namespace ("using OEBIF;") but take
// nothing from it: the classes they use are in Template. It is declared here so that their using stands.
namespace OEBIF
{
}
