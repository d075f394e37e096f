/*
 * Holds one row of a competition rating, with derived values for the question a user has reached
 * and a marker class for top places.
 */
#region

using System;

#endregion

namespace Pdd
{
    public class PddCompetitionGameRating
    {
        public int Place { get; set; }
        public string UserName { get; set; }
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public int WrongAnswers { get; set; }
        public int RightAnswers { get; set; }
        public int CurrentQuestionNumber
        {
            // Counts answered questions plus one, so 3 right and 2 wrong gives question 6.
            get { return this.RightAnswers + this.WrongAnswers + 1; }
        }
        public String TopClass {
             get
            {
                // Places below 4, that is 1 to 3 and also 0 or negatives, get "top-line"; all
                // others get an empty string.
                if(this.Place< 4)
                {
                    return "top-line";
                }
                return String.Empty;
            } 
        }
    }
}
