/*
 * Plans the device's local notifications around one anchor: the next progressive bonus moment,
 * moved to at least an hour from now and into the 10:00–22:00 window. Execute computes this anchor
 * first and stores it in a field, which the padding properties and every scheduler read. From it,
 * the command schedules three daily progressive bonus notifications when that feature is
 * available, and two tier-one reminders at random times outside a two-hour band on either side of
 * the anchor's time of day. It also schedules six tier-two reminders, two daily repeating
 * reactivators, and a tutorial reminder while the tutorial is unfinished.
 */
using Assets.Scripts.Billiards.App.Services;
using strange.extensions.command.impl;
using System;
using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
using UnityEngine;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.Modules.DeviceNotifications;

namespace Assets.Scripts.Billiards.Modules.DeviceNotifications.LocalNotifications
{
    public class SetupLocalNotificationsCommand : Command
    {
        [Inject] public ILocalNotificationService LocalNotificationService { get; set; }
        [Inject] public BonusService BonusService { get; set; }
        [Inject] public DailyBonusModel DailyBonusModel { get; set; }
        [Inject] public LoginModel LoginModel { get; set; }
        [Inject] public AppTutorialModel AppTutorialModel { get; set; }
        [Inject] public FeaturesAvailabilityModel FeaturesAvailabilityModel { get; set; }

        //Tier I Consts
        private readonly TimeSpan PROGRESSIVE_BONUS_TIME_PADDING = TimeSpan.FromHours(2);
        /// <summary>
        /// Set once at the start of Execute. LowerProgressivePadding, UpperProgressivePadding,
        /// ProgressiveBonusIsToday, and the tier-two and reactivator start dates all depend on it.
        /// </summary>
        private DateTime nextProgressiveBonusNotificationTime;
        private const int PROGRESSIVE_BONUS_NOTIFICATION_COUNT = 3;
        private const int PROGRESSIVE_BONUS_NOTIFICATION_TEXTS_COUNT = 6;
        /// <summary>
        /// These two times of day bound every computed notification time except the reactivators
        /// and the tier-two picks, which are fixed inside the window anyway.
        /// </summary>
        private readonly TimeSpan LOWER_DECENT_HOURS_THRESHOLD = TimeSpan.FromHours(10);
        private readonly TimeSpan UPPER_DECENT_HOURS_THRESHOLD = TimeSpan.FromHours(22);
        private readonly TimeSpan SILENT_TIME_FROM_CLOSING_APP = TimeSpan.FromHours(1);
        private const int TIER_ONE_REMINDERS_NOTIFICATION_TEXTS_COUNT = 6;

        //Tier II Consts
        private const int TIER_TWO_REMINDERS_DAYS_COUNT = 3;
        /// <summary>
        /// Gives a morning reminder between 10:00 and 14:30 and an evening one between 17:30 and
        /// 22:00.
        /// </summary>
        private readonly TimeSpan TIER_TWO_REMINDERS_OFFSET = TimeSpan.FromHours(4.5);
        private const int TIER_TWO_REMINDERS_NOTIFICATION_TEXTS_COUNT = 7;

        //Tutorial consts
        private readonly TimeSpan TIME_TO_TUTORIAL_REMINDER = TimeSpan.FromHours(2);

        public override void Execute()
        {
            // Must run before everything below, since they all read this field.
            nextProgressiveBonusNotificationTime = GetNextProgressiveBonusNotificationTime();

            if(FeaturesAvailabilityModel.IsFeatureAvailable(FeatureType.PROGRESSIVE_BONUS))
            {
                ScheduleProgressiveBonusNotifications();
            }

            ScheduleTierOneReminders();
            ScheduleTierTwoReminders();
            ScheduleReactivators();

            if (!AppTutorialModel.TutorialFinished)
                ScheduleTutorialReminder();
        }

        #region Tier I Base

        /// <summary>
        /// Anchor's time of day minus two hours. For an anchor at 15:00 this is 13:00, and the
        /// upper padding is 17:00. The anchor always lies between 10:00 and 22:00, so this falls
        /// between 08:00 and 20:00.
        /// </summary>
        private TimeSpan LowerProgressivePadding
        {
            get
            {
                return nextProgressiveBonusNotificationTime.TimeOfDay.Subtract(PROGRESSIVE_BONUS_TIME_PADDING);
            }
        }

        private TimeSpan UpperProgressivePadding
        {
            get
            {
                return nextProgressiveBonusNotificationTime.TimeOfDay.Add(PROGRESSIVE_BONUS_TIME_PADDING);
            }
        }

        #endregion

        #region Tier I Reminders

        private void ScheduleTierOneReminders()
        {
            // Always schedules tomorrow. The second reminder goes today when one still fits,
            // otherwise the day after tomorrow. The resulting ids are reminder_0_1_0 plus either
            // reminder_0_0_0 or reminder_0_2_0.
            ScheduleTierOneReminderOnDay(DateTime.Now.AddDays(1), 1);
            if (CanFitReminderToday())
                ScheduleTierOneReminderOnDay(DateTime.Now, 0);
            else
                ScheduleTierOneReminderOnDay(DateTime.Now.AddDays(2), 2);
        }

        #endregion

        #region ProgressiveBonus

        private void ScheduleProgressiveBonusNotifications()
        {
            for (int i = 0; i < PROGRESSIVE_BONUS_NOTIFICATION_COUNT; i++)
            {
                ScheduleProgressiveBonusNotification(nextProgressiveBonusNotificationTime, i);
            }
        }

        /// <summary>
        /// The window clamp runs last, so the result stays inside 10:00–22:00 even after being
        /// pushed to one hour from now. For example, at 21:30 with a bonus due at 20:00, the time
        /// becomes 22:30 and then 10:00 the next day.
        /// </summary>
        private DateTime GetNextProgressiveBonusNotificationTime()
        {
            DateTime progressiveBonusTime = GetNextProgressiveBonusTime();
            progressiveBonusTime = MakeAllowancesForEarliestNotificationTime(progressiveBonusTime);
            progressiveBonusTime = MakeAllowancesForDecentHours(progressiveBonusTime);
            return progressiveBonusTime;
        }

        private DateTime GetNextProgressiveBonusTime()
        {
            // Adds the interval in seconds to the last award's Unix timestamp.
            var lastRewardedTime = DateTimeUtil.UnixTimeStampToDateTime(DailyBonusModel.LastProgressiveBonusAwardedTimestamp);
            TimeSpan timeSpan = TimeSpan.FromSeconds(DailyBonusModel.BonusIntervalDuration);
            return lastRewardedTime.Add(timeSpan);
        }

        private DateTime MakeAllowancesForEarliestNotificationTime(DateTime time)
        {
            var earliestNotificationTime = DateTime.Now.Add(SILENT_TIME_FROM_CLOSING_APP);
            if (time < earliestNotificationTime)
                time = earliestNotificationTime;

            return time;
        }

        private DateTime MakeAllowancesForDecentHours(DateTime time)
        {
            // For example, 07:15 becomes 10:00 the same day, and 23:40 becomes 10:00 the next day.
            // Exactly 22:00 is kept, since the test is strict.
            var datePart = time.Date;
            var lowerthreshold = datePart.Add(LOWER_DECENT_HOURS_THRESHOLD);

            if(time < lowerthreshold)
            {
                time = lowerthreshold;
            }
            else if(time > datePart.Add(UPPER_DECENT_HOURS_THRESHOLD))
            {
                time = datePart
                    .Add(TimeSpan.FromDays(1))
                    .Add(LOWER_DECENT_HOURS_THRESHOLD);
            }
            return time;
        }

        /// <summary>
        /// The same time of day on consecutive days, with ids progressive_bonus_0 to
        /// progressive_bonus_2.
        /// </summary>
        private void ScheduleProgressiveBonusNotification(DateTime first, int day)
        {
            var time = first.AddDays(day);
            // The integer Random.Range excludes its upper bound, so this picks 1 to 6.
            int textNumber = UnityEngine.Random.Range(1, PROGRESSIVE_BONUS_NOTIFICATION_TEXTS_COUNT + 1);

            LocalNotificationService.ScheduleNotification(
                "progressive_bonus_" + day,
                time,
                "IDS_PROGRESSIVE_BONUS_NOTIFICATION_TITLE_" + textNumber,
                "IDS_PROGRESSIVE_BONUS_NOTIFICATION_" + textNumber);
        }

        #endregion

        #region HelperFunctions

        /// <summary>
        /// Picks a whole second in [lower, upper) and converts it to ticks at 10^7 per second. For
        /// example, 10:00–14:30 draws from second 36000 to second 52199.
        /// </summary>
        private TimeSpan GetRandomHourBetween(TimeSpan lowerThreshold, TimeSpan upperThreshold)
        {
            long ticksInSecond = 10000000L;
            long randomTicks = UnityEngine.Random.Range((int)lowerThreshold.TotalSeconds, (int)upperThreshold.TotalSeconds) * ticksInSecond;
            return new TimeSpan(randomTicks);
        }

        /// <summary>
        /// Treats the free time as two intervals joined end to end: from max(minHour, 10:00) up to
        /// the lower padding, and from max(minHour, upper padding) up to 22:00. It draws one
        /// uniform second over their combined length. For an anchor at 15:00 and minHour 0, the
        /// parts are 3 h and 5 h, so the total is 28800 s. A draw of 5000 maps into the first part
        /// as 11:23:20. A draw of 20000 counts back 8800 s from 22:00, giving 19:33:20. If both
        /// parts are empty, the draw is 0 and the result is 22:00.
        /// </summary>
        private TimeSpan GetDecentRandomHourNotCollidingWithProgressiveNotEarlierThan(TimeSpan minHour)
        {
            var partBeforeProgressive = TimeSpanBeforeProgressiveBonus(minHour);
            var partAfterProgressive = TimeSpanAfterProgressiveBonus(minHour);

            var secondsTotal = (int)(partBeforeProgressive.TotalSeconds + partAfterProgressive.TotalSeconds);
            var randomSeconds = UnityEngine.Random.Range(0, secondsTotal);

            // Strict comparison, so a draw equal to the first part's length lands at the start of
            // the second part.
            bool isRandomInFirstHalf = randomSeconds < partBeforeProgressive.TotalSeconds;
            
            if (isRandomInFirstHalf)
                return LowerProgressivePadding.Subtract(partBeforeProgressive).Add(TimeSpan.FromSeconds(randomSeconds));
            else
                return UPPER_DECENT_HOURS_THRESHOLD.Subtract(TimeSpan.FromSeconds(secondsTotal - randomSeconds));
        }

        private TimeSpan TimeSpanBeforeProgressiveBonus(TimeSpan minHour)
        {
            // Starts the first interval at the later of minHour and 10:00. A negative length is
            // clamped to zero.
            TimeSpan calculatingLowerthreshold = (minHour > LOWER_DECENT_HOURS_THRESHOLD) ? minHour : LOWER_DECENT_HOURS_THRESHOLD;
            var reducedUpperThreshold = LowerProgressivePadding.Subtract(calculatingLowerthreshold);
            return NonNegative(reducedUpperThreshold);
        }

        private TimeSpan TimeSpanAfterProgressiveBonus(TimeSpan minHour)
        {
            // Starts the second interval at the later of minHour and the upper padding, ending at
            // 22:00.
            TimeSpan calculatingLowerthreshold = (minHour > UpperProgressivePadding) ? minHour : UpperProgressivePadding;
            var reducedUpperThreshold = UPPER_DECENT_HOURS_THRESHOLD.Subtract(calculatingLowerthreshold);
            return NonNegative(reducedUpperThreshold);
        }

        private TimeSpan NonNegative(TimeSpan timeSpan)
        {
            return (timeSpan < TimeSpan.Zero) ? TimeSpan.Zero : timeSpan;
        }

        #endregion
        #region Tier I Helpers

        /// <summary>
        /// Today qualifies only if it is not past 22:00, the anchor falls today, and the current
        /// time is not inside the padding band.
        /// </summary>
        private bool CanFitReminderToday()
        {
            var timeOfDay = DateTime.Now.TimeOfDay;
            return !IsTooLate(timeOfDay) && ProgressiveBonusIsToday() && !IsTooCloseToProgressive(timeOfDay);
        }

        private bool ProgressiveBonusIsToday()
        {
            // The anchor is always between 10:00 and 22:00, so the strict bounds reduce to a date
            // comparison.
            return nextProgressiveBonusNotificationTime > DateTime.Today &&
                nextProgressiveBonusNotificationTime < DateTime.Today.Add(TimeSpan.FromDays(1));
        }

        private bool IsTooLate(TimeSpan hour)
        {
            return hour > UPPER_DECENT_HOURS_THRESHOLD;
        }

        private bool IsTooCloseToProgressive(TimeSpan hour)
        {
            return hour > LowerProgressivePadding && hour < UpperProgressivePadding;
        }

        private void ScheduleTierOneReminderOnDay(DateTime day, int number)
        {
            var time = GetRandomReminderTimeNotCollidingWithProgressiveOnDay(day);
            int textNumber = UnityEngine.Random.Range(1, TIER_ONE_REMINDERS_NOTIFICATION_TEXTS_COUNT + 1);

            LocalNotificationService.ScheduleNotification(
                "reminder_0_" + number + "_0",
                time,
                "IDS_REMINDER_NOTIFICATION_0_TITLE_" + textNumber,
                "IDS_REMINDER_NOTIFICATION_0_" + textNumber);
        }

        /// <summary>
        /// For today, the current time of day is the minimum, so the pick is not in the past. Other
        /// days start from midnight, which the 10:00 clamp then raises.
        /// </summary>
        private DateTime GetRandomReminderTimeNotCollidingWithProgressiveOnDay(DateTime day)
        {
            TimeSpan randomHour;
            if (day.Date == DateTime.Today)
                randomHour = GetDecentRandomHourNotCollidingWithProgressiveNotEarlierThan(day.TimeOfDay);
            else
                randomHour = GetDecentRandomHourNotCollidingWithProgressiveNotEarlierThan(TimeSpan.Zero);

            return day.Date.Add(randomHour);
        }

        #endregion

        #region Tier II Reminders

        private void ScheduleTierTwoReminders()
        {
            // Covers the anchor's date plus 3, 4 and 5 days, with a morning and an evening
            // reminder on each.
            DateTime start = nextProgressiveBonusNotificationTime.Date.AddDays(3.0);
            for(int i = 0; i < TIER_TWO_REMINDERS_DAYS_COUNT; i++)
            {
                var dateOfADay = start.Add(TimeSpan.FromDays(i));
                TimeSpan hour1 = GetRandomHourBetween(
                    LOWER_DECENT_HOURS_THRESHOLD,
                    LOWER_DECENT_HOURS_THRESHOLD.Add(TIER_TWO_REMINDERS_OFFSET));
                TimeSpan hour2 = GetRandomHourBetween(
                    UPPER_DECENT_HOURS_THRESHOLD.Subtract(TIER_TWO_REMINDERS_OFFSET),
                    UPPER_DECENT_HOURS_THRESHOLD);
                
                // Drawn separately for each of the two reminders, so they may repeat or differ.
                int textNumber = UnityEngine.Random.Range(1, TIER_TWO_REMINDERS_NOTIFICATION_TEXTS_COUNT + 1);
                LocalNotificationService.ScheduleNotification(
                    "reminder_1_" + i + "_0",
                    dateOfADay.Add(hour1),
                    "IDS_REMINDER_NOTIFICATION_1_TITLE_" + textNumber,
                    "IDS_REMINDER_NOTIFICATION_1_" + textNumber);

                textNumber = UnityEngine.Random.Range(1, TIER_TWO_REMINDERS_NOTIFICATION_TEXTS_COUNT + 1);
                LocalNotificationService.ScheduleNotification(
                    "reminder_1_" + i + "_1",
                    dateOfADay.Add(hour2),
                    "IDS_REMINDER_NOTIFICATION_1_TITLE_" + textNumber,
                    "IDS_REMINDER_NOTIFICATION_1_" + textNumber);
            }
        }

        #endregion

        #region Reactivators

        private void ScheduleReactivators()
        {
            // Start on the anchor's date plus 6, right after the tier-two days. They fire at 12:00
            // and 16:00 and repeat every 86400 seconds.
            DateTime start = nextProgressiveBonusNotificationTime.Date.AddDays(6.0);
            LocalNotificationService.ScheduleNotificationRepeating(
                "reactivator_0",
                start.Add(TimeSpan.FromHours(12.0)),
                (int)TimeSpan.FromHours(24.0).TotalSeconds,
                "IDS_REACTIVATOR_NOTIFICATION_TITLE_1",
                "IDS_REACTIVATOR_NOTIFICATION_1"
            );

            LocalNotificationService.ScheduleNotificationRepeating(
                "reactivator_1",
                start.Add(TimeSpan.FromHours(16.0)),
                (int)TimeSpan.FromHours(24.0).TotalSeconds,
                "IDS_REACTIVATOR_NOTIFICATION_TITLE_2",
                "IDS_REACTIVATOR_NOTIFICATION_2"
            );
        }

        #endregion

        #region Tutorial reminders

        private void ScheduleTutorialReminder()
        {
            // Two hours from now, moved into the window. For example, at 21:00 this becomes 23:00
            // and then 10:00 the next day.
            LocalNotificationService.ScheduleNotification(
                "tutorial_reminder",
                MakeAllowancesForDecentHours(DateTime.Now.Add(TIME_TO_TUTORIAL_REMINDER)),
                "IDS_NOTIFICATION_TUTORIAL_REMINDER_TITLE",
                "IDS_NOTIFICATION_TUTORIAL_REMINDER"
            );
        }
        #endregion
    }
}
