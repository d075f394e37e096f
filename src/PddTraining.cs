/*
 * Runs a quiz training round for the current web user. Round state lives in the ASP.NET session:
 * score, start time, question and error counters, and the positions of questions already drawn.
 * The total question count is shared through the application cache for a day. GetRandomQuestion
 * draws a question position not yet used this session, and starts over once every position has
 * been used. UpdateStatictic adds the configured positive or negative score to the session score
 * and, when a company or member is given, folds the answer into that owner's stored statistics and
 * submits it.
 */
using System;
using System.Linq;
using System.Web;
using System.Collections.Generic;
using System.Web.Caching;
using DataLayer;

public class PddTraining
{

    /// <summary>
    /// Returns null when there is no session; otherwise creates the list on first use. Callers add
    /// to and clear the returned list in place and never store it back.
    /// </summary>
    private static List<int> SessionQuestions
    {
        get
        {
            if (HttpContext.Current.Session == null)
                return null;
            if (HttpContext.Current.Session["PddTrainigQuestions"] == null)
            {
                HttpContext.Current.Session["PddTrainigQuestions"] = new List<int>();
            }
            return (List<int>)HttpContext.Current.Session["PddTrainigQuestions"];
        }
    }

    public static int TrainigScore
    {
        get
        {
            if (HttpContext.Current.Session == null)
                return 0;
            if (HttpContext.Current.Session["PddTrainigScore"] == null)
            {
                HttpContext.Current.Session["PddTrainigScore"] = 0;
            }
            return (int)HttpContext.Current.Session["PddTrainigScore"];
        }
        set
        {
            if (HttpContext.Current.Session != null)
                HttpContext.Current.Session["PddTrainigScore"] = value;
        }
    }

    /// <summary>
    /// The first read stores the current time as the start, so the timer runs from the first read
    /// after ClearTrainigScores sets the start back to null.
    /// </summary>
    public static TimeSpan TrainigTime
    {
        get
        {
            if (HttpContext.Current.Session["PddTrainigStartTime"] == null)
            {
                HttpContext.Current.Session["PddTrainigStartTime"] = DateTime.Now;
            }
            return DateTime.Now - (DateTime)HttpContext.Current.Session["PddTrainigStartTime"];
        }
    }

    private static int TotalQuestionsCount
    {
        get
        {
            if (HttpContext.Current.Cache["PddTrainigTotalQuestionsCount"] != null)
                return (int)HttpContext.Current.Cache["PddTrainigTotalQuestionsCount"];

            int totalQuestionsCount = LinqHelper.Context.PddQuestions.Count();
            // Absolute expiry one day after the count is taken, so added or removed questions may
            // not be reflected in the count until then.
            HttpContext.Current.Cache.Insert("PddTrainigTotalQuestionsCount", totalQuestionsCount,
                null, DateTime.Now.AddDays(1), System.Web.Caching.Cache.NoSlidingExpiration);
            return totalQuestionsCount;
        }
    }

    /// <summary>
    /// Gets the errors count.
    /// </summary>
    /// <value>The errors count.</value>
    public static int ErrorsCount
    {
        get 
        {
            if (HttpContext.Current.Session["PddTrainigErrorsCount"] == null)
            {
                HttpContext.Current.Session["PddTrainigErrorsCount"] = 0;
            }
            return (int)HttpContext.Current.Session["PddTrainigErrorsCount"];
        }
        set 
        {
            HttpContext.Current.Session["PddTrainigErrorsCount"] = value;
        }
    }

    /// <summary>
    /// Gets the rights count.
    /// </summary>
    /// <value>The rights count.</value>
    public static int RightsCount
    {
        // Derived, not stored: with QuestionsCount 10 and ErrorsCount 3 this gives 7.
        get 
        {
            return QuestionsCount - ErrorsCount; 
        }
    }

    /// <summary>
    /// Gets the questions count.
    /// </summary>
    /// <value>The questions count.</value>
    public static int QuestionsCount
    {
        get 
        {
            if (HttpContext.Current.Session["PddTrainigQuestionsCount"] == null)
            {
                HttpContext.Current.Session["PddTrainigQuestionsCount"] = 0;
            }
            return (int)HttpContext.Current.Session["PddTrainigQuestionsCount"];
        }
        set 
        {
            HttpContext.Current.Session["PddTrainigQuestionsCount"] = value;
        }
    }

    /// <summary>
    /// Leaves the list of drawn question positions untouched, so a new round still skips questions
    /// drawn earlier until the whole pool has been used.
    /// </summary>
    public static void ClearTrainigScores()
    {
        TrainigScore = 0;
        HttpContext.Current.Session["PddTrainigStartTime"] = null;
        ErrorsCount = 0;
        QuestionsCount = 0;
    }

    public static PddQuestion GetRandomQuestion()
    {
        if (SessionQuestions == null)
        {
            return null;
        }
        // Positions run from 0 to TotalQuestionsCount - 1; once as many have been drawn as exist,
        // the list is emptied so drawing can start over.
        if (SessionQuestions.Count >= TotalQuestionsCount)
            SessionQuestions.Clear();

        var random = new Random();
        int id;
        // Retries until it hits an unused position; with 3 questions and positions 0 and 2 drawn,
        // only 1 ends the loop. With zero questions Random.Next(0) yields 0 and the lookup below
        // returns null.
        do
        {
            id = random.Next(TotalQuestionsCount);
        }
        while (SessionQuestions.Contains(id));
        
        SessionQuestions.Add(id);

        // The drawn number is a position in the table, not a question key: Skip(id).Take(1)
        // returns the row at that position.
        var question = 
            LinqHelper.Context.PddQuestions.Skip(id).Take(1).SingleOrDefault();
        return question;
    }

    private static int CalculateScore(bool rightAnswer)
    {
        return rightAnswer ? PddConfig.Training.PositiveScore : PddConfig.Training.NegativeScore;
    }

    public static void UpdateStatictic(Company company, bool rightAnswer, int answerSeconds)
    {
        int score = CalculateScore(rightAnswer);

        if (company != null)
        {
            var stat = PddStatistic.GetByCompany(company);

            // Both running averages are computed before the counters are raised, because they
            // weight the old average by the old count. For example, an average of 10 over 4
            // answers plus a 20-second answer gives (40 + 20) / 5 = 12. TotalQuestions itself is
            // not assigned in this method.
            stat.AverageTrainingAnswerTime = ((stat.AverageTrainingAnswerTime * stat.TotalTrainingQuestions) + answerSeconds) / (stat.TotalTrainingQuestions + 1);
            stat.AverageResponseTime = ((stat.AverageResponseTime * stat.TotalQuestions) + answerSeconds) / (stat.TotalQuestions + 1);

            stat.TotalTrainingQuestions = stat.TotalTrainingQuestions + 1;
            stat.TotalTrueTrainingAnswers = stat.TotalTrueTrainingAnswers + (rightAnswer ? 1 : 0);

            stat.TotalTrainingPoints = stat.TotalTrainingPoints + score;
            stat.Rating = stat.Rating + score;

            stat.CashBox = (stat.CashBox ?? 0) + score;

            // Integer percent, truncated. TotalQuestions includes TotalTrainingQuestions, raised
            // by one above, so the divisor is never zero here.
            stat.TrueAnswersPercent = (stat.TotalTrueAnswers * 100) / stat.TotalQuestions;

            LinqHelper.Context.SubmitChanges();
        }

        // The session score changes even without a company, so a round with no owner still keeps a
        // score.
        TrainigScore += score;
    }

    public static void UpdateStatictic(Member user, bool rightAnswer, int answerSeconds)
    {
        int score = CalculateScore(rightAnswer);

        if (user != null)
        {
            var stat = PddStatistic.GetByUser(user);

            stat.AverageTrainingAnswerTime = ((stat.AverageTrainingAnswerTime * stat.TotalTrainingQuestions) + answerSeconds) / (stat.TotalTrainingQuestions + 1);
            stat.AverageResponseTime = ((stat.AverageResponseTime * stat.TotalQuestions) + answerSeconds) / (stat.TotalQuestions + 1);

            stat.TotalTrainingQuestions = stat.TotalTrainingQuestions + 1;
            stat.TotalTrueTrainingAnswers = stat.TotalTrueTrainingAnswers + (rightAnswer ? 1 : 0);

            stat.TotalTrainingPoints = stat.TotalTrainingPoints + score;
            stat.Rating = stat.Rating + score;

            stat.CashBox = (stat.CashBox ?? 0) + score;

            // Truncated percent: 7 true answers out of 9 gives 700 / 9 = 77.
            stat.TrueAnswersPercent = (stat.TotalTrueAnswers * 100) / stat.TotalQuestions;

            LinqHelper.Context.SubmitChanges();
       }

        TrainigScore += score;
    }

}
